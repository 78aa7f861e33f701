using System.Windows;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.UI.WPF.Views.Dialogs {
    /// <summary>
    ///     Interaction logic for ErrorReportControl.xaml
    /// </summary>
    public partial class ErrorReportControl {
        /// <summary>
        ///     Gibt das ViewModel für den Fehlerbericht zurueck / legt dieses fest.
        /// </summary>
        /// <value>
        ///     Das View-Model.
        /// </value>
        public ErrorReportViewModel ViewModel { get; set; }
        /// <summary>
        ///     Initialisiert eine neue Instanz der
        ///     <see cref="ErrorReportControl" /> Klasse.
        /// </summary>
        public ErrorReportControl() {
            InitializeComponent();
        }
        private void ErrorReportControl_Loaded(object sender, RoutedEventArgs e) {
            // Ignore gets the focus on load, so a keyboard press goes to it and not to Terminate.
            btnIgnore.Focus();
        }
        private void btnIgnore_Click(object sender, RoutedEventArgs e) {
            Window.GetWindow(this).Close();
        }
        /// <summary>
        /// Like Ignore, this handler only closes the hosting window.
        /// </summary>
        private void btnTerminate_Click(object sender, RoutedEventArgs e) {
            Window.GetWindow(this).Close();
        }
    }
}
