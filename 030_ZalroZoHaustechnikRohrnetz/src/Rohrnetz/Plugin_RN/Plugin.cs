using ZalroZo.Engine.PluginModel;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    public class Plugin : PluginBase
    {
        public override void OnLoadingPlugin()
        {
        }
    }
}
