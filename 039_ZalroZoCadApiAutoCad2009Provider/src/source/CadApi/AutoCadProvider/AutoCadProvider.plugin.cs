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

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class Plugin : PluginBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnLoadingPlugin()
        {
        }
    }
}
