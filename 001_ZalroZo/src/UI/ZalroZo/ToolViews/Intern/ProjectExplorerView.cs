using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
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
            // InitializeComponent must run first, because the handlers below use _ProjectTree.
            InitializeComponent();
            // From here on the tree follows the active project. Until the first change it keeps
            // whatever DataContext it was given before.
            Workspace.ActiveProjectChanged += Projects_ActiveProjectChanged;
            // Binding Copy and Paste on the view lets the standard shortcuts work while focus is
            // inside the explorer.
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, Copy_Executed, Copy_CanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, Paste_Executed, Paste_CanExecute));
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
            _ProjectTree.DataContext = e.NewProject;
        }

        /// <summary>
        /// Eventhandler für Einfügen Kommando im BrowserControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Paste_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // die kopierten Dateien kommen als Dokumente in das aktive Projekt
            var project = (Project)Workspace.ActiveProject;
            // Each path on the clipboard becomes a new document in the active project. The list is
            // not checked for duplicates here.
            foreach (string file in Clipboard.GetFileDropList())
            {
                project.AddDocument(new Document(file));
            }
            // Resetting to null first forces the bindings to rebuild. Assigning the same project
            // object again would not raise a DataContext change, and the new documents would not
            // appear.
            _ProjectTree.DataContext = null;
            _ProjectTree.DataContext = project;
        }

        /// <summary>
        /// Eventhandler für Prüfung ob eingefügt werden kann im BrowserControl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Paste_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // This check is what makes the cast to Project in Paste_Executed valid. Paste is
            // disabled when no project is active or the clipboard holds no file list.
            e.CanExecute = Workspace.ActiveProject is Project && Clipboard.ContainsFileDropList();
        }

        /// <summary>
        /// Eventhandler für Kopieren Kommando im BrowserControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Copy_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // das markierte Dokument kommt als Datei in die Zwischenablage
            Clipboard.SetFileDropList(new StringCollection { ((DocumentBase)((TreeView)_ProjectTree.Content).SelectedItem).DocumentFile });
        }

        /// <summary>
        /// Eventhandler für Prüfung ob kopiert werden kann im BrowserControl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Copy_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copy_Executed casts the selection without checking, so this guard is what prevents
            // that cast from failing. Only a selected document that has a file on disk can be
            // copied.
            var document = ((TreeView)_ProjectTree.Content).SelectedItem as DocumentBase;
            e.CanExecute = document != null && document.DocumentFile != null;
        }

        #endregion
    }
}
