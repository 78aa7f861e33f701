using Talrovel.Util.ToolBars.ToolBarControls.ToolBarMessage.ToolMessageArgs;

namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// A toolbar item that takes messages (show, hide) for its views.
    /// </summary>
    public interface IToolBarControl
    {
        void SendCommand(ToolBarMessageInfo message);
    }
}
