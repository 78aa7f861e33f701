using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars.ToolBarControls
{
    /// <summary>
    /// A submenu: a control holding the controls of the menu.
    /// </summary>
    public class ToolBarMenu : ToolbarItemCollection
    {
    }
}
