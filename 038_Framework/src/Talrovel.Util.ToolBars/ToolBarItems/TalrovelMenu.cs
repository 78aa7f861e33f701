namespace Talrovel.Util.ToolBars.ToolBarItems
{
    /// <summary>
    /// Main menu.
    /// </summary>
    public class TalrovelMenu:ToolbarItemCollection
    {
        public TalrovelMenu(ToolbarItemCollection obj)
            : base(obj)
        {

        }

        public TalrovelMenu()
        {

        }
    }
}
