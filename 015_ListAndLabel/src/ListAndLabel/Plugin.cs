/*
 * Plugin that, when loaded, registers ListAndLabelPrintService in the given Unity container as the
 * IPrintService implementation.
 */
using ZalroZo.Engine.PluginModel;
using Unity;

namespace Talrovel.Services.Reporting.ListAndLabel
{
    public class Plugin : PluginBase
    {
        private readonly IUnityContainer _UnityContainer;
        
        public Plugin(IUnityContainer unityContainer)
            : base("List & Label PrintService", "List & Label PrintService für Talrovel Studio")
        {
            _UnityContainer = unityContainer;

            SetImage("Images/plugin_32.png");
        }

        public override void OnLoadingPlugin()
        {
            base.OnLoadingPlugin();

			// Later resolves of IPrintService build this service.
			_UnityContainer.RegisterType<IPrintService, ListAndLabelPrintService>();
        }
    }
}
