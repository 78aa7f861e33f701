using Talrovel.Services;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Engine.PluginModel.Input;
using ZalroZo.Engine.PluginModel.Output;

namespace ZalroZo.WebBrowser
{
	public class Plugin : PluginBase
	{
        public override void OnLoadingPlugin()
        {
            DataHelper.CreateFor<OutputAction>();
        }
    }
}
