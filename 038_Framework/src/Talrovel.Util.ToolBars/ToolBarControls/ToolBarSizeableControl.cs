namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// Base of the controls that take a size of their own on a toolbar (combo boxes and the like).
    /// </summary>
    public class ToolBarSizeableControl : ToolBarControl
    {
    }
}
