namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// A control that stands in menus only.
    /// </summary>
    public class ToolBarMenuitem : ToolBarControl
    {
    }
}
