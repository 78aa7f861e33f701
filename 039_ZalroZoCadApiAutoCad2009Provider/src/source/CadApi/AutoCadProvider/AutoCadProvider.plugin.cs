/*
 * Registers the AutoCAD provider's implementations in the application's Unity container when the
 * plugin loads. The version type is a named registration, the command line a default one. Each
 * repository is registered so that Unity fills its BaseApplication property from the container
 * when resolving it. The block repository maps to AutoCadBlockCollection.
 */
using ZalroZo.CadApi;
using ZalroZo.CadApi.AutoCadProvider;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.AutoCadProvider.DocumentHandling;
using ZalroZo.CadApi.AutoCadProvider.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.Repositories;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Engine.ViewModels;
using ZalroZo.EntityModel;
using ZalroZo.UI.WPF.Views;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;
using Unity;
using Unity.Injection;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class Plugin : PluginBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnLoadingPlugin()
        {
            IUnityContainer container = Application.Container;
            // Named registration: CadVersion resolves to this type only when
            // ProviderConstants.Name is given.
            container.RegisterType<CadVersion, AutoCadVersion>(ProviderConstants.Name);
            container.RegisterType<CadCommandLine, AutoCadCommandLine>();
            // The repositories work on the CAD application that registered its adapters (RegisterAdapters).
            container.RegisterType<LayerRepository, AutoCadLayerRepository>(new InjectionProperty(nameof(CadRepository.BaseApplication)));
            container.RegisterType<LineTypeRepository, AutoCadLineTypeRepository>(new InjectionProperty(nameof(CadRepository.BaseApplication)));
            container.RegisterType<TextStyleRepository, AutoCadTextStyleRepository>(new InjectionProperty(nameof(CadRepository.BaseApplication)));
            container.RegisterType<CadObjectRepository, AutoCadObjectRepository>(new InjectionProperty(nameof(CadRepository.BaseApplication)));
            container.RegisterType<CadBlockRepository, AutoCadBlockCollection>(new InjectionProperty(nameof(CadRepository.BaseApplication)));
        }
    }
}
