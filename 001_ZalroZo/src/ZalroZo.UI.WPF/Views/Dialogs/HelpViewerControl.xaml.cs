#region
using System;
using System.IO;
using ZalroZo.Engine.ViewModels;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using ZalroZo.Engine;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs {
    /// <summary>
    ///     Das Dialogfenster
    /// </summary>
    public partial class HelpViewerControl {
        /// <summary>
        ///     Gibt das ViewModel zurueck / legt  dieses fest.
        /// </summary>
        /// <value>
        ///     Das ViewModel zur Verwendung der Hilfe.
        /// </value>
        private HelpViewerViewModel ViewModel {
            // The cast throws if DataContext holds anything other than a HelpViewerViewModel; a
            // null DataContext gives null.
            get { return (HelpViewerViewModel)DataContext; }
        }
        /// <summary>
        ///     Initialisiert eine neue Instanz der
        ///     <see cref="HelpViewerControl" /> Klasse.
        /// </summary>
        public HelpViewerControl() {
            InitializeComponent();
        }
        /// <summary>
        ///     Handhabt das selected item changed ereignis des
        ///     TreeView.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void TreeView_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e) {
            // ein Eintrag des Baums traegt die Datei seiner Hilfeseite
            var item = e.NewValue as TreeViewItem;
            // Only entries whose Tag is a string navigate. Selecting a plain entry, or an item
            // that is not a TreeViewItem, leaves the browser on its current page.
            if(item != null && item.Tag is string)
                Browser.Navigate((string)item.Tag);
        }
        /// <summary>
        ///     Handhabt das drag enter ereignis des Editors.
        ///     Laesst das Ziehen von HTML-Dateien auf den Editor zu.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void Editor_OnDragEnter(object sender, DragEventArgs e) {
            // Without file-drop data the effects stay as they came in, but the event is still
            // marked handled below.
            if(e.Data.GetDataPresent(DataFormats.FileDrop, true) == true) {
                var filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first dropped file decides. Its extension is lowered, so "Index.HTM" is
                // accepted as well.
                switch(Path.GetExtension(filenames[0]).ToLower()) {
                    case ".html":
                    case ".htm":
                        e.Effects = DragDropEffects.All;
                        // Ctrl wins over Shift; with neither key held, All is offered.
                        if((e.KeyStates & DragDropKeyStates.ControlKey) == DragDropKeyStates.ControlKey)
                            e.Effects = DragDropEffects.Copy;
                        else if((e.KeyStates & DragDropKeyStates.ShiftKey) == DragDropKeyStates.ShiftKey)
                            e.Effects = DragDropEffects.Move;
                        break;
                    default:
                        e.Effects = DragDropEffects.None;
                        break;
                }
            }
            // Handled on every path, so no later handler in the route changes the effects set
            // here.
            e.Handled = true;
        }
        /// <summary>
        ///     Handhabt die drop ereignisse des Editors.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void Editor_OnDrop(object sender, DragEventArgs e) {
            if(e.Effects == DragDropEffects.None)
                e.Handled = true;
            var filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if(filenames == null || filenames.Length == 0)
                return;
            // Only a WebBrowser sender navigates, and only to the first dropped file.
            var browser = sender as WebBrowser;
            if(browser != null)
                browser.Navigate(filenames[0]);
            e.Handled = true;
        }
        /// <summary>
        ///     Handhabt das TreeView - DoubleClick-Ereignis.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void TreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
        }
    }
}
