/*
 * Connects the building-services plugin to the studio. The constructor builds the layer manager,
 * the toolbar view model and the service from the Unity container, then lets the toolbar follow
 * the active document. The active document is read from a private CadCommandContext. The workarea,
 * the graphic service and the module id are derived from it, or from the toolbar's active trade,
 * on every read. Trade changes are forwarded as PropertyChanged for AktivesGewerk and ModuleId.
 * The class is also its own model controller and locks or unlocks the active document while
 * database notifications are suppressed.
 */
using System.ComponentModel;
using Talrovel.Services.Persistence;
using Unity;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Services;

namespace ZalroZo.Haustechnik.Services
{
    /// <summary>
    /// Der Kontext der Haustechnik im Studio: die aktive Zeichnung des Arbeitsbereichs, die Werkzeugleiste mit dem aktiven
    /// Gewerk, die Layerverwaltung und die Dienste der Haustechnik aus dem Container der Anwendung.
    /// </summary>
    public class HaustechnikContext : IHaustechnikContext, ICadModelController
    {
        private readonly IUnityContainer _container;
        private readonly CadCommandContext _commandContext = new CadCommandContext();

        public HaustechnikContext(IUnityContainer container)
        {
            _container = container;
            LayerManager = new LayerManager();
            // The toolbar takes this context and the snap manager. It must exist before the
            // subscription below and before HaustechnikService, because both use it.
            HaustechnikToolbarViewModel = new HaustechnikToolbarViewModel(this, container.Resolve<SnapManager>(), null);
            // ModuleId is derived from AktivesGewerk, so both names are announced whenever the
            // trade changes.
            HaustechnikToolbarViewModel.AktivesGewerkChanged += (sender, e) =>
            {
                OnPropertyChanged("AktivesGewerk");
                OnPropertyChanged("ModuleId");
            };
            HaustechnikService = new HaustechnikService(HaustechnikToolbarViewModel, LayerManager, container.Resolve<IUserRepository>());
            HaustechnikToolbarViewModel.FollowActiveDocument(container.Resolve<IProjectServices>());
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Die aktive Zeichnung des Arbeitsbereichs, <c>null</c>, solange keine offen ist.
        /// </summary>
        public CadDocument ActiveDocument
        {
            get { return _commandContext.CurrentDocument; }
        }

        public CadWorkarea CadWorkarea
        {
            get { return ActiveDocument == null ? null : ActiveDocument.Workarea; }
        }

        public GewerkViewModel AktivesGewerk
        {
            get { return HaustechnikToolbarViewModel.AktivesGewerk; }
        }

        public int ModuleId
        {
            // With no active trade this yields 0. Otherwise the trade's GewerkId is mapped to its
            // Talrovel module id.
            get { return AktivesGewerk == null ? 0 : AktivesGewerk.GewerkId.ToTalrovelModulId(); }
        }

        public HaustechnikToolbarViewModel HaustechnikToolbarViewModel { get; private set; }

        public IHaustechnikService HaustechnikService { get; private set; }

        public ICadGraphicService CadGraphicService
        {
            // Each read creates a new service bound to the document active at that moment, so a
            // kept instance stays on the old document.
            get { return new CadGraphicService(ActiveDocument); }
        }

        public ICadModelController CadModelController
        {
            get { return this; }
        }

        public LayerManager LayerManager { get; private set; }

        public TrassenLayoutEditorViewModel TrassenLayoutEditorViewModel { get; set; }

        public LogicalLayers GetLogicalLayers()
        {
            return LogicalLayers.Instance;
        }

        public T GetRequiredService<T>()
        {
            return _container.Resolve<T>();
        }

        /// <summary>
        /// Sperrt die aktive Zeichnung, solange die Meldungen über Änderungen ihrer Datenbank unterdrückt sind.
        /// </summary>
        void ICadModelController.SuppressDatabaseNotification(bool suppress)
        {
            // This requires an open document. Calls with true and with false must be paired so the
            // document is unlocked again.
            if (suppress)
            {
                ActiveDocument.DocumentManager.Lock(ActiveDocument);
            }
            else
            {
                ActiveDocument.DocumentManager.UnLock(ActiveDocument);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Copying to a local keeps a concurrent unsubscribe from clearing the handler between
            // the check and the call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
