/*
 * Exposes the plugin's localized texts as static properties; each getter looks up its key through
 * one shared ResourceManager, using the current UI culture at the time of the read.
 */
using System.Resources;

namespace ZalroZo.Haustechnik.Properties
{
    /// <summary>
    /// Die Texte des Haustechnik-Plugins (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource's full name, or every GetString call
        /// throws MissingManifestResourceException.
        /// </summary>
        private static readonly ResourceManager _resourceManager = new ResourceManager("ZalroZo.Haustechnik.Properties.Resources", typeof(Resources).Assembly);

        public static string ErrorOpenDocumentNotAssignedToProject
        {
            get { return _resourceManager.GetString("ErrorOpenDocumentNotAssignedToProject"); }
        }

        public static string SendToBackWarning
        {
            get { return _resourceManager.GetString("SendToBackWarning"); }
        }
    }
}
