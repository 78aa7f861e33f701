/*
 * At startup, builds one UpdaterViewModel and shows it in an UpdaterDialog, which becomes the
 * application's main window.
 */
using System.Windows;
using ZalroZo.UpdaterApplication.ViewModels;

namespace ZalroZo.UpdaterApplication.Views
{
    // Interaktionslogik für App.xaml
    public partial class App
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var updaterViewModel = new UpdaterViewModel();

            MainWindow = new UpdaterDialog(updaterViewModel);
            MainWindow.Show();
        }
    }
}
