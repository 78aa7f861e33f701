using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// The toolbars on the panel.
        /// </summary>
        public IEnumerable<TalrovelToolBar> ToolBars
        {
            // Filtered again on each enumeration. Items that are not toolbars are skipped.
            get { return Items.OfType<TalrovelToolBar>(); }
        }

        /// <summary>
        /// Number of columns the panel lays its toolbars out in (0: as many as fit).
        /// </summary>
        public int Columns { get; set; }

    }
}
