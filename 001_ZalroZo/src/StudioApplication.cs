/*
 * Starts the studio as a single instance. OnStartup takes a named mutex and shuts down if another
 * process already created it. Otherwise it builds a Unity container with the UI services, lets
 * ApplicationCore load plugins, resolves and shows the main window, starts the core and applies
 * the stored window configuration. Dispatcher exceptions end the process through a modal crash
 * window, except reflection-wrapped NullReferenceExceptions, which are marked handled and ignored.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Talrovel.Services.UserInterface;
using Talrovel.Services.UserInterface.StandardDialogs;
using Talrovel.Services.UserInterface.ViewModels;
using Unity;
using Unity.Lifetime;
using ZalroZo.Engine;
using ZalroZo.Engine.Contracts.UserInterface;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.ResolvedDialogs;
using ZalroZo.Engine.ResolvedDialogs.MessageBox;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.UI.WPF.Dialogs;
using ZalroZo.UI.WPF.Dialogs.StudioDialogs;
using ZalroZo.UI.WPF.Services.Styling;
using ZalroZo.UI.WPF.Settings;
using ZalroZo.UI.WPF.ViewModels;
using ZalroZo.UI.WPF.Views;
using ZalroZo.UI.WPF.Views.Dialogs;
using Microsoft.Win32;
using SpecialCrashWindow = ZalroZo.UI.WPF.Dialogs.SpecialCrashWindow;

namespace ZalroZo.UI.WPF
{
    /// <summary>
    /// Interaction logic for StudioApplication.xaml
    /// </summary>
    public partial class StudioApplication : IDocumentHostApplication
    {
        #region Fields (2)

        /// <summary>
        /// Static so the mutex stays reachable for the whole life of the process.
        /// </summary>
        static Mutex SingleInstanceMutex;
        private IApplicationInfo _applicationInfo;


        #endregion Fields

        #region Properties (2)

        public string ApplicationName
        {
            get { return "CytefenkuStudio"; }
        }

        public bool IsExternalApplication => true;
        #endregion Properties

        #region Methods (8)

        // Public Methods (1)

        public void Focus()
        {
            MainWindow.Activate();
        }

        // Private Methods (6)

        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Special Case.
            if (e.Exception is TargetInvocationException)
            {
                // The loop starts below the outer exception. A NullReferenceException anywhere in
                // the chain marks the error handled and the app keeps running silently, e.g.
                // TargetInvocationException → InvalidOperationException → NullReferenceException.
                var innerException = e.Exception;
                while ((innerException = innerException.InnerException) != null)
                {
                    if (innerException is NullReferenceException)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }

            // For every other exception the crash window becomes the main window and is shown
            // modally; when it closes, Exit(1) ends the process whatever the dialog returned.
            var w = new SpecialCrashWindow(e.Exception);
            Current.MainWindow = w;
            w.ShowDialog();
            System.Environment.Exit(1);
        }

        private bool CheckAnotherStudioInstanceIsRunning()
        {
            bool createdNew;
            // createdNew is false when a mutex of this name already exists in the session; this
            // thread takes ownership only when this call creates it.
            SingleInstanceMutex = new Mutex(true, "{CytefenkulStudio-686F7CBE-B5B9-4EE2-A217-1BC9955A19EE}", out createdNew);
            return !createdNew;
        }

        private static void InitializeApplication()
        {
            IUnityContainer container = new UnityContainer();
            var applicationCore = new ApplicationCore(container, new ApplicationInfo());

            // Die Dienste der Oberfläche, die das Hauptfenster und die Befehle verlangen
            container.RegisterType<IStatusBar, StatusBarViewModel>(new ContainerControlledLifetimeManager());
            // The container-controlled registrations are singletons of this container; the dialog
            // types below without a lifetime manager get a new instance on each Resolve.
            container.RegisterType<IUiServices, UiServices>(new ContainerControlledLifetimeManager());
            container.RegisterType<IDataTemplateDialog, DataTemplateDialogViewer>(new ContainerControlledLifetimeManager());
            container.RegisterType<IMessageBox, MessageDialog>();
            container.RegisterType<IRtfViewerDialog, RtfViewerDialog>();
            container.RegisterType<IPropertyDialog, PropertyDialog>();
            container.RegisterType<IComboBoxSelection, StudioShellDialog>();
            container.RegisterType<IListBoxSelection, ListBoxSelection>();
            container.RegisterType<IInputBox, InputBox>();
            container.RegisterType<IViewModelFactory, ViewModelFactory>();
            container.RegisterInstance(new ThemeManager(applicationCore.ApplicationInfo));

            // Plugins load before the window is resolved, because its constructor merges the
            // resource dictionaries of the plugin service's loaded assemblies and subscribes to
            // the plugin service's startup events.
            applicationCore.LoadPlugins();

            var mainWindow = container.Resolve<global::ZalroZo.MainWindow>();
            Current.MainWindow = mainWindow;
            mainWindow.Show();

            applicationCore.Start();

            // Anordnung der Fenster und, wenn eingestellt, das letzte Projekt
            UIConfigurationSection.DefaultSection.Configure();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Checked first, so a second launch quits before any service, plugin or window exists.
            if (CheckAnotherStudioInstanceIsRunning())
            {
                Shutdown();
                return;
            }
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            InitializeApplication();
            base.OnStartup(e);
            // Attached after initialization, so exceptions thrown during InitializeApplication do
            // not reach the crash handler.
            this.DispatcherUnhandledException += Application_DispatcherUnhandledException;
        }

        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Stops at the first NullReferenceException or at the end of the inner chain; neither
            // path marks the exception observed.
            Exception innerException = e.Exception;
            while (innerException != null)
            {
                if (innerException is NullReferenceException)
                {
                    return;
                }
                innerException = innerException.InnerException;
            }
        }

        #endregion Methods
    }
}
