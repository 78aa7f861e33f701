namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Keeps whether the toolbar sets of the application are set up.
    /// </summary>
    public class ToolbarSetManager
    {
        private static ToolbarSetManager _instance;

        public static ToolbarSetManager Instance
        {
            get { return _instance ?? (_instance = new ToolbarSetManager()); }
        }

        /// <summary>
        /// Set by ToolBarManager.Initialize, cleared when the toolbar sets are reset.
        /// </summary>
        public bool IsInitialized { get; set; }
    }
}
