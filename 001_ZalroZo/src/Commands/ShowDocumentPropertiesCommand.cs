/*
 * Opens a property dialog for a document, defaulting to the active document when none was set
 * beforehand.
 */
using Unity;
using System.Windows.Controls;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.DocumentModel;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.UI.WPF.Views.Container;

namespace ZalroZo.UI.WPF.Commands
{
    [CommandRegistration("ShowDocumentProperties", typeof(Document))]
    public class ShowDocumentPropertiesCommand : StudioCommand
    {
        #region Properties
        public DocumentBase DocumentToShow { get; set; }
        #endregion

        #region Public Functions
        public override void ExecuteNonInteractive()
        {
            // Takes the first IPropertyDialog the application controller provides and passes it
            // the document together with its Title.
            ApplicationCore.Current.ApplicationController.FirstOrDefault<IPropertyDialog>().EditObject(DocumentToShow, DocumentToShow.Title);
        }

        public override void GetUserInput(ref bool cancel)
        {
            // ohne Angabe: das aktive Dokument
            DocumentToShow = DocumentToShow ?? DocumentsContainer.Instance.ActiveDocument;
            // With neither an explicit nor an active document, the command is cancelled instead of
            // running.
            cancel = DocumentToShow == null;
        }

        public override bool CanExecute(object parameter)
        {
            // Enabled regardless of the parameter or any state.
            return true;
        }
        #endregion
    }
}
