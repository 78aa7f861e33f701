/*
 * Dialog bound to the view model that starts the update once loaded. It needs one command-line
 * argument, the update info URI. The download and install run on a background task, and afterwards
 * Cancel is swapped for Close.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ZalroZo.UpdaterApplication.ViewModels;

namespace ZalroZo.UpdaterApplication.Views
{
    // Interaktionslogik für UpdaterDialog.xaml
    internal partial class UpdaterDialog
    {
        private readonly UpdaterViewModel                _ViewModel;

        public UpdaterDialog(UpdaterViewModel updateInstaller)
        {
            InitializeComponent();

            DataContext = _ViewModel = updateInstaller;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // GetCommandLineArgs includes the program path, so a length of 2 means exactly one
            // user argument.
            if (Environment.GetCommandLineArgs().Length != 2)
            {
                Close();
                MessageBox.Show(@"Diese Anwendung kann nicht direkt gestartet werden!", @"Achtung", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            Task.Factory.StartNew(() =>
                                  {
                                      var updateInfoUri = Environment.GetCommandLineArgs()[1];
                                      _ViewModel.DownloadAndInstallUpdate(updateInfoUri);
                                  })
                .ContinueWith(x =>
                              {
                                  // Runs after the task ends either way; the captured scheduler
                                  // puts it on the UI thread so the buttons can be changed.
                                  btnCancel.Visibility = Visibility.Hidden;
                                  btnClose.Visibility  = Visibility.Visible;
                              }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only sets the flag; nothing here stops the running task.
            _ViewModel.IsCanceled = true;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
