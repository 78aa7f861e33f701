namespace Talrovel.Util.ToolBars.ToolBarControls.ToolBarMessage.ToolMessageArgs
{
    /// <summary>
    /// A message to a toolbar control.
    /// </summary>
    public class ToolBarMessageInfo
    {
        public ToolBarMessageInfo(ToolBarMessageType messageType)
        {
            MessageType = messageType;
        }

        public ToolBarMessageType MessageType { get; private set; }
    }
}
