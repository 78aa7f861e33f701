/*
 * Serves the browser's texts by key from the resource set ZalroZo.WebBrowser.StringResources in
 * this assembly, through the single shared instance Default. Each property looks its key up anew
 * on every read, so the text follows the current UI culture, and a key absent from the set yields
 * null.
 */
using System.Resources;

namespace ZalroZo.WebBrowser
{
    /// <summary>
    /// Die Texte des Browsers (StringResources.resx).
    /// </summary>
    internal class StringResources
    {
        #region Fields

        private static readonly StringResources _default = new StringResources();

        /// <summary>
        /// The base name must match the embedded resources of StringResources.resx; with a wrong
        /// name every getter throws MissingManifestResourceException.
        /// </summary>
        private readonly ResourceManager _resourceManager = new ResourceManager("ZalroZo.WebBrowser.StringResources", typeof(StringResources).Assembly);

        #endregion

        #region Properties

        public static StringResources Default
        {
            get { return _default; }
        }

        /// <summary>
        /// "Navigiere zu {0} ...", {0} ist die URL.
        /// </summary>
        public string Navigate_to_in
        {
            get { return _resourceManager.GetString("Navigate_to_in"); }
        }

        public string Navigate_back_not_possible
        {
            get { return _resourceManager.GetString("Navigate_back_not_possible"); }
        }

        public string Navigate_forward_not_possible
        {
            get { return _resourceManager.GetString("Navigate_forward_not_possible"); }
        }

        public string No_connection2Internet
        {
            get { return _resourceManager.GetString("No_connection2Internet"); }
        }

        #endregion
    }
}
