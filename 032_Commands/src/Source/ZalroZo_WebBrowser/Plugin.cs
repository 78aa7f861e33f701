/*
 * When the plugin loads, it sets up output-action data support and registers the web browser view
 * as the browser service.
 */
using Talrovel.Services;
using Talrovel.Services.UserInterface.WebBrowser;
using Unity;
using Unity.Lifetime;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Engine.PluginModel.Output;

namespace ZalroZo.WebBrowser
{
	public class Plugin : PluginBase
	{
        public override void OnLoadingPlugin()
        {
            DataHelper.CreateFor<OutputAction>();
            // The container-controlled lifetime gives every IWebBrowser resolve the same view
            // instance.
            ApplicationCore.Current.Container.RegisterType<IWebBrowser, WebBrowserView>(new ContainerControlledLifetimeManager());
        }
    }
}
