/*
 * Code-behind for a create-document dialog that copies three inputs into CreateDocumentViewModel:
 * the name text box, the folder browser and the document type list. When a view model is assigned,
 * OnViewModelChanged preselects project, folder and document type from it. After that, selection
 * changes in the type list or folder browser push the current values back through
 * RefreshDialogState, which also decides whether OK is enabled. Choosing a type also swaps the
 * extension in the name, unless the user typed their own extension.
 */
#region

using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.ViewModels;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs
{
    /// <summary>
    ///     Interaction logic for CreateDocumentControl.xaml
    /// </summary>
    public partial class CreateDocumentControl : DialogUserControl
    {
        /// <summary>
        /// Extension, with leading dot, that this control last put on the name; a name ending in it
        /// may be rewritten on the next type change.
        /// </summary>
        private string defaultFileExtension;

        public CreateDocumentViewModel ViewModel { get { return (CreateDocumentViewModel)base.ViewModel; } set { base.ViewModel = value; } }

        protected override void OnViewModelChanged()
        {
            base.OnViewModelChanged();

            var vm = ViewModel;

            // The cast throws if the selected tree item is not a StudioProject; null passes
            // through and skips the folder setup.
            FolderBrowser.SelectedProject = (StudioProject)vm.SelectedTreeItem;
            if (FolderBrowser.SelectedProject != null)
            {
                var folderName = ViewModel.NewDocumentContainer;
                // With no container given by the view model, the project's own container folder is
                // preselected.
                if (folderName == null)
                {
                    folderName = FolderBrowser.SelectedProject.ProjectDocument.ProjectContainer;
                }

                FolderBrowser.SelectedFolder = FolderBrowser.SelectedProject.GetFolder(folderName);
            } // if

            // Looks for the provider whose DocumentType equals the view model's; with no match or
            // no ItemsSource the index stays -1 and the first entry is selected instead.
            var documentProvider = lbDocumentTypes.ItemsSource?.Cast<DocumentTypeProvider>().FirstOrDefault(IsSelectedDocumentType);
            var index = documentProvider == null ? -1 : lbDocumentTypes.Items.IndexOf(documentProvider);
            lbDocumentTypes.SelectedIndex = index == -1 ? 0 : index;
        } // OnViewModelChanged

        private void lbDocumentTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The provider's DefaultExtension gets a leading dot, e.g. "txt" becomes ".txt"; it is
            // null when nothing is selected.
            var newExtension = lbDocumentTypes.SelectedValue == null ? null : "." + ((DocumentTypeProvider)lbDocumentTypes.SelectedValue).DefaultExtension;

            // The old extension runs from the last dot, so "a.b.cs" gives ".cs"; a name without a
            // dot gives null.
            var oldExtension = tbName.Text.IndexOf(".") == -1 ? null : tbName.Text.Substring(tbName.Text.LastIndexOf('.'));
            // Rewrites the name only when it ends in the extension set earlier or has none, and
            // the new extension differs. For example, "Doc.txt" with default ".txt" and new ".xml"
            // becomes "Doc.xml", while a user-typed ".md" is kept.
            if (((defaultFileExtension != null && tbName.Text.EndsWith(defaultFileExtension)) || oldExtension == null) && oldExtension != newExtension)
            {
                tbName.Text = (oldExtension == null ? tbName.Text : tbName.Text.Substring(0, tbName.Text.LastIndexOf('.'))) + newExtension;
                defaultFileExtension = newExtension;
            }

            RefreshDialogState();
        } // lbDocumentTypes_SelectionChanged

        private void lbDocumentTypes_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Each result flag is set only when its button is enabled; when both buttons are
            // enabled, both flags are set.
            if (IsPositiveButtonEnabled)
            {
                IsPositiveResult = true;
            }

            if (IsNegativeButtonEnabled)
            {
                IsNegativeResult = true;
            }
        } // lbDocumentTypes_MouseDoubleClick

        private void FolderBrowser_SelectedFolderChanged(object sender, EventArgs e) { RefreshDialogState(); }

        private void RefreshDialogState()
        {
            // With no view model there is nothing to write into, so the button state is left
            // unchanged.
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.Name = tbName.Text;
            ViewModel.ProjectDirectory = FolderBrowser.SelectedFolder == null ? null : FolderBrowser.SelectedFolder.InclusivePath;
            ViewModel.DocumentType = lbDocumentTypes.SelectedValue == null ? null : (((DocumentTypeProvider)lbDocumentTypes.SelectedValue).DocumentType);
            // OK is enabled only when the name is not blank and both a folder and a document type
            // are chosen.
            IsPositiveButtonEnabled = !string.IsNullOrWhiteSpace(ViewModel.Name) && ViewModel.ProjectDirectory != null && ViewModel.DocumentType != null;
        } // RefreshDialogState

        public CreateDocumentControl() { InitializeComponent(); }

        private bool IsSelectedDocumentType(DocumentTypeProvider provider) => provider.DocumentType == ViewModel.DocumentType;
    } // CreateDocumentControl
} // namespace
