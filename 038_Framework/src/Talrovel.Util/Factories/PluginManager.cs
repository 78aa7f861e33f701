using System.Collections.Generic;
using System.Linq;
using Talrovel.Util.ToolBars;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.Factories
{
    /// <summary>
    /// What the parts of the application contribute to the toolbar framework.
    /// </summary>
    public class PluginManager
    {
        private static PluginManager _instance;
        private readonly Navigation _navigation = new Navigation();

        public static PluginManager Instance
        {
            get { return _instance ?? (_instance = new PluginManager()); }
        }

        public Navigation Navigation
        {
            get { return _navigation; }
        }
    }

    /// <summary>
    /// The item collections the user navigates the application's commands by.
    /// </summary>
    public class Navigation
    {
        /// <summary>
        /// The main menu, the toolbars and the tool panels of the active toolbar set.
        /// </summary>
        public IEnumerable<ToolbarItemCollection> NavigationBags
        {
            get
            {
                var toolbarSet = ToolBarManager.Instance.ActiveToolbarSet;
                if (toolbarSet == null)
                    return Enumerable.Empty<ToolbarItemCollection>();
                return new ToolbarItemCollection[] { toolbarSet.MainMenu }
                    .Concat(toolbarSet.ToolBars)
                    .Concat(toolbarSet.ToolBarPanels);
            }
        }
    }
}
