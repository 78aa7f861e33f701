namespace Talrovel.Util.ToolBars.ToolBarControls.ToolBarMessage
{
    /// <summary>
    /// Messages a toolbar control takes.
    /// </summary>
    public enum ToolBarMessageType
    {
        Show,
        Hide
    }
}
