using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ZalroZo.Engine;
using ZalroZo.Engine.Contracts.UserInterface;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.UI.WPF.Views;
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
        }

        // Private Methods (6)

        private void Application_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Special Case.
            if (e.Exception is TargetInvocationException)
            {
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

            var w = new SpecialCrashWindow(e.Exception);
            Current.MainWindow = w;
            w.ShowDialog();
            System.Environment.Exit(1);
        }

        private bool CheckAnotherStudioInstanceIsRunning()
        {
            bool createdNew;
            SingleInstanceMutex = new Mutex(true, "{CytefenkulStudio-686F7CBE-B5B9-4EE2-A217-1BC9955A19EE}", out createdNew);
            return !createdNew;
        }

        private static void InitializeApplication()
        {
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            InitializeApplication();
            base.OnStartup(e);
            this.DispatcherUnhandledException += Application_DispatcherUnhandledException;
        }

        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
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
