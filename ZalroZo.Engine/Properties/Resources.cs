/*
 * Reads the engine's texts from the embedded resource ZalroZo.Engine.Properties.Resources through
 * one shared ResourceManager, which looks each key up in the current UI culture.
 */
using System.Resources;

namespace ZalroZo.Engine.Properties
{
    /// <summary>
    /// Die Texte der Engine (Resources.resx).
    /// </summary>
    public static class Resources
    {
        private static readonly ResourceManager _resourceManager = new ResourceManager("ZalroZo.Engine.Properties.Resources", typeof(Resources).Assembly);

        public static string InsertBitmap
        {
            get { return _resourceManager.GetString("InsertBitmap"); }
        }
    }
}
