using ZalroZo.Engine.PluginModel;

namespace Talrovel.Product.Database
{
    /// <summary>
    /// Registers the database product under the name "Talrovel.Product.Database". Loading adds
    /// nothing beyond PluginBase.
    /// </summary>
    public class Plugin : PluginBase
    {
        /// <summary>
        /// Constructor for the plugin.
        /// Parameters:
        ///   - the plugin's name
        ///   - a short description of the plugin's functionality. Not really important.
        /// </summary>
        public Plugin()
            : base("Talrovel.Product.Database", "Talrovel.Product.Database für Talrovel Studio")
        {
            base.SetImage("Images/plugin_32.png");
        }

        /// <summary>
        /// Load the plugin.
        /// This is the place to initialize the plugin, embed windows or launch background tasks
        /// </summary>
        public override void OnLoadingPlugin()
        {
            base.OnLoadingPlugin();
        }
    }
}
