namespace Talrovel.Util.ToolBars.ToolBarItems
{
    /// <summary>
    /// Tool panel. <br/>
    /// The ToolBarPanelItems of several applications are not put in to a window, but onto a page of the documentdeck.
    /// The pages of the ToolBarPanels are also on the same Documentdeck of the normal application pages
    /// </summary>
    public class TalrovelToolPanel:ToolbarItemCollection
    {
        public TalrovelToolPanel(ToolbarItemCollection obj)
            : base(obj)
        {

        }

        public TalrovelToolPanel()
        {

        }

    }
}
