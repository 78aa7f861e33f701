namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// A control on a tool panel.
    /// </summary>
    public class ToolBarPanelButton : ToolBarControl
    {
    }
}
