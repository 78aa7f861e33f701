using Talrovel.Util.ToolBars;

namespace Talrovel.Util.Factories
{
    /// <summary>
    /// Keeps the views of the toolbar items up to date.
    /// </summary>
    public class NavBarFactory
    {
        private static NavBarFactory _instance;

        public static NavBarFactory Instance
        {
            get { return _instance ?? (_instance = new NavBarFactory()); }
        }

        /// <summary>
        /// The hierarchy of toolbar items changed: all bindings to the registered controls are read anew.
        /// </summary>
        public void Invalidate()
        {
            ToolBarManager.Instance.RefreshControlBindings();
        }
    }
}
