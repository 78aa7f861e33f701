using System.Windows.Controls;
using Unity;
using ZalroZo.CadEditor.Views.HaustechnikToolbar;
using ZalroZo.CadEditor.Views.SymbolLibrary;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo.CadEditor.Views
{
    /// <summary>
    /// Die Ansichten des CAD-Editors im Studio (an Stelle des Plugins der Generation 2014, das seine Werkzeugfenster über
    /// deren Presenter anmeldete): wenn die Editoren starten, zeigt ein Werkzeugfenster links die Werkzeugleiste der
    /// Haustechnik und darunter die Symbolbibliothek.
    /// </summary>
    public class Plugin : PluginBase
    {
        public override void OnLoadingPlugin()
        {
            ApplicationCore.Current.PluginService.EditorStartup += (sender, e) => ShowHaustechnikToolView();
        }

        /// <summary>
        /// Legt das Werkzeugfenster der Haustechnik an: die Werkzeugleiste über der des Kontexts und die Symbolbibliothek,
        /// die der Container mit dem angemeldeten <c>SymbolLibraryViewModel</c> erzeugt, über diesem.
        /// </summary>
        private static void ShowHaustechnikToolView()
        {
            IUnityContainer container = ApplicationCore.Current.Container;
            var toolbar = new HaustechnikToolbarView { DataContext = container.Resolve<IHaustechnikContext>().HaustechnikToolbarViewModel };
            var library = container.Resolve<SymbolLibraryControl>();
            library.DataContext = library.SymbolLibraryViewModel;
            DockPanel.SetDock(toolbar, Dock.Top);
            container.Resolve<ToolViewManager>().Create<ToolView>("Haustechnik", PaneLocation.Left, "Haustechnik").Content = new DockPanel { Children = { toolbar, library } };
        }
    }
}
