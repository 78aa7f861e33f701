using System.Windows;
using System.Windows.Input;
using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.UI.WPF.Views.Intern
{
    /// <summary>
    /// Zeigt den Projektexplorer für Projekte im Studio an
    /// </summary>
    internal partial class ProjectExplorerView : ToolView
    {
        #region constructors/destructors =========================================================

        /// <summary>
        /// Der Konstruktor
        /// </summary>
        public ProjectExplorerView()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region eventhandlers ====================================================================

        /// <summary>
        /// Eventhandler für Änderung des aktiven Projektes im ProjectCollection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Projects_ActiveProjectChanged(object sender, ProjectEventArgs e)
        {
        }

        /// <summary>
        /// Eventhandler für Einfügen Kommando im BrowserControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Paste_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Eventhandler für Prüfung ob eingefügt werden kann im BrowserControl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Paste_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Eventhandler für Kopieren Kommando im BrowserControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Copy_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Eventhandler für Prüfung ob kopiert werden kann im BrowserControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Copy_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
        }

        #endregion
    }
}
