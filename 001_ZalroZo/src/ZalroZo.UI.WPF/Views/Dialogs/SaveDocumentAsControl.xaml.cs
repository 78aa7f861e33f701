using System;
using System.Windows;

using ZalroZo.Engine;
using ZalroZo.Engine.ViewModels;
using ZalroZo.UI.WPF.Controls;

namespace ZalroZo.UI.WPF.Views.Dialogs {
    /// <summary>
    ///     Interaktionslogik für SaveDocumentAsControl.xaml
    /// </summary>
    public partial class SaveDocumentAsControl {
        /// <summary>
        ///     Initialisiert eine neue Instanz der
        ///     <see cref="SaveDocumentAsControl" /> Klasse.
        /// </summary>
        public SaveDocumentAsControl() {
            InitializeComponent();
        }
        /// <summary>
        ///     Handhabt das SelectedFolderChanged-Ereignis
        ///     des Ordnerbaums.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void ProjectFolderTreeControl_SelectedFolderChanged(object sender, EventArgs e) {
            // The sender must be a ProjectFolderTreeControl. With no folder selected,
            // ProjectDirectory is cleared to null.
            var folder = ((ProjectFolderTreeControl)sender).SelectedFolder;
            ((CreateDocumentViewModel)ViewModel).ProjectDirectory = folder == null ? null : folder.InclusivePath;
        }
        /// <summary>
        ///     Handhabt das control-loaded-Ereignis.
        /// </summary>
        /// <param name="sender">
        ///     Das Quellobjekt des Aufrufs.
        /// </param>
        /// <param name="e">
        ///     Die Ereignisparameter.
        /// </param>
        private void DialogUserControl_Loaded(object sender, RoutedEventArgs e) {
            // Puts the cursor in the file-name box on load, so a name can be typed at once.
            _TxtNewFileName.Focus();
        }
    }
}
