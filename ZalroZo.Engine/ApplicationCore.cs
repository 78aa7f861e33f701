using System;
using System.IO;
using Talrovel.Services.Persistence;
using Talrovel.Services.Plugins;
using Talrovel.Util.Events;
using CommonServiceLocator;
using Unity;
using Unity.Lifetime;
using ZalroZo.Engine;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.Interfaces;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Engine.PluginModel.Menu;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.Services;

namespace ZalroZo
{
    /// <summary>
    /// Der Kern des Studios: der Container mit den Diensten der Anwendung, die Plugins und ihre Befehle.
    /// </summary>
    public class ApplicationCore
    {
        private readonly PluginService _pluginService;

        /// <summary>
        /// Erzeugt den Kern und meldet die Dienste der Anwendung im Container an.
        /// </summary>
        public ApplicationCore(IUnityContainer container, IApplicationInfo applicationInfo)
        {
            Container = container;
            ApplicationInfo = applicationInfo;
            ApplicationController = new ApplicationController(container);
            _pluginService = new PluginService(container);
            CommandManager = new StudioCommandManager(container);

            var applicationRepository = new ApplicationRepository(Path.Combine(applicationInfo.ApplicationLocation, "Application.storage"));
            string userDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalroZo");
            Directory.CreateDirectory(userDirectory);
            var userRepository = new UserRepository(Path.Combine(userDirectory, "User.storage"))
            {
                ParentRepository = applicationRepository
            };

            container.RegisterInstance(this);
            container.RegisterInstance(applicationInfo);
            container.RegisterInstance<IPluginService>(_pluginService);
            container.RegisterInstance(CommandManager);
            container.RegisterInstance<IApplicationRepository>(applicationRepository);
            container.RegisterInstance<IUserRepository>(userRepository);
            container.RegisterType<IMessageLoggerService, MessageLoggerService>(new ContainerControlledLifetimeManager());
            container.RegisterType<EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IProjectServices, ProjectServices>(new ContainerControlledLifetimeManager());
            container.RegisterType<IStudioPartLocalizer, StudioPartLocalizer>(new ContainerControlledLifetimeManager());

            var serviceLocator = new UnityServiceLocator(container);
            ServiceLocator.SetLocatorProvider(() => serviceLocator);

            Current = this;
        }

        /// <summary>
        /// Der Kern der laufenden Anwendung.
        /// </summary>
        public static ApplicationCore Current { get; private set; }

        public IUnityContainer Container { get; private set; }

        public IApplicationInfo ApplicationInfo { get; private set; }

        public ApplicationController ApplicationController { get; private set; }

        public StudioCommandManager CommandManager { get; private set; }

        public IPluginService PluginService
        {
            get { return _pluginService; }
        }

        /// <summary>
        /// Lädt die Plugins neben der Anwendung und meldet die Befehle ihrer Assemblies an.
        /// </summary>
        public void LoadPlugins()
        {
            _pluginService.LoadPlugins(ApplicationInfo.ApplicationLocation).Wait();
            CommandManager.RegisterCommands(_pluginService.Types);
        }

        /// <summary>
        /// Startet die Anwendung: meldet den geladenen Plugins den Start.
        /// </summary>
        public void Start()
        {
            _pluginService.RaiseStartupEvents();
        }

        /// <summary>
        /// Das Hauptmenü mit den Registerkarten, die die Plugins anlegen (<see cref="PluginBase.GetOrCreateMenuTab"/>).
        /// </summary>
        public MenuGroup MainMenu { get; } = new MenuGroup(null);

        /// <summary>
        /// Der Arbeitsbereich der offenen Zeichnung, <c>null</c>, solange keine offen ist; der CAD-Anbieter setzt ihn.
        /// </summary>
        public IDocumentWorkspace DocumentWorkspace { get; set; }
    }

    /// <summary>
    /// Gibt die im Container angemeldeten Dienste der Anwendung heraus.
    /// </summary>
    public class ApplicationController
    {
        private readonly IUnityContainer _container;

        public ApplicationController(IUnityContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Der angemeldete Dienst des Typs, oder <c>null</c>, wenn keiner angemeldet ist.
        /// </summary>
        public T FirstOrDefault<T>()
        {
            return _container.IsRegistered<T>() ? _container.Resolve<T>() : default(T);
        }

        /// <summary>
        /// Erzeugt einen Dienst des Typs mit den Diensten, die sein Konstruktor verlangt.
        /// </summary>
        public object Resolve(Type type)
        {
            return _container.Resolve(type);
        }
    }
}
