namespace ZalroZo.UI.WPF.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Die Texte des Studios (StudioResources.resx).
    /// </summary>
    internal class StudioResources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                return _resourceManager ?? (_resourceManager = new ResourceManager("ZalroZo.UI.WPF.Properties.StudioResources", typeof(StudioResources).Assembly));
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Der Name des Befehls, der das Vollbild ein- und ausschaltet.
        /// </summary>
        internal static string StudioCommands_SwithchFullScreen
        {
            get { return ResourceManager.GetString("StudioCommands_SwithchFullScreen", Culture); }
        }
    }
}
