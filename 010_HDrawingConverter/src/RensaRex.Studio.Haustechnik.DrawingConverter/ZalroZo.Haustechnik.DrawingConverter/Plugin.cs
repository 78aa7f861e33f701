using ZalroZo.Engine.PluginModel;

namespace ZalroZo.Haustechnik.DrawingConverter
{
    public class Plugin : PluginBase
    {
        public override void OnLoadingPlugin()
        {
        }
    }
}
