/*
 * Imports a Talrovel drawing into the open project. GetUserInput shows a file dialog and opens the
 * first chosen file as a VectorDrawDocument; ExecuteNonInteractive either takes a document already
 * held in DocumentToImport or converts the opened drawing through the converter, assigns the
 * result to the current project as a user task, and opens it in the documents container.
 * DocumentToImport is cleared after each run, so the next run converts again unless it is set
 * anew.
 */
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.CommandModel.Adapter;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Services;
using ZalroZo.UI.WPF.Views.Container;

namespace ZalroZo.Haustechnik.DrawingConverter.Commands
{
    [CommandRegistration("ImportTalrovelProject", new[] { typeof(DocumentFolder), typeof(Project) },
         CommandAdapterType = typeof(ProjectIsOpenAdapter))]
    partial class ImportD4cProjectCommand : StudioCommand
    {
        readonly IProjectServices _ProjectServices;
        readonly Converter _DrawingConverter;

        public ImportD4cProjectCommand(Converter drawingConverter, IProjectServices projectServices)
        {
            _DrawingConverter = drawingConverter;
            _ProjectServices = projectServices;
            // The registration's key string is replaced with the shared import key, so this
            // command answers to that key instead of its own name.
            CommandRegistrationAttribute cra = CommandRegistrationAttribute as CommandRegistrationAttribute;
            cra.KeyString = new[] { ConverterConstants.KeyDocImportCommandAsCommon };
            DisplayName = "Dokument importieren";
            ToolTip = "Import des Talrovel-Dokuments in den aktuellen Projektordner";
            HelpUrl = "Project/projectconverter.html";
        }

        public string Filename { get; set; }
        public VectorDrawDocument VectorDrawDocument { get; set; }

        public override void ExecuteNonInteractive()
        {
            // A document already in DocumentToImport skips conversion entirely; otherwise the
            // opened VectorDrawDocument is converted using Filename and the CanceledConvert flag.
            var document = DocumentToImport ?? _DrawingConverter.ConvertToD4cProject(VectorDrawDocument, Filename, null, CanceledConvert);

            // A document handed in through DocumentToImport gets a Normal importance task that can
            // be canceled; a freshly converted one gets a Minor task with cancel not allowed.
            _ProjectServices.AssignStudioDocumentToCurrentProject(document, new UserTask("Neuen CAD-Plan importieren", DocumentToImport != null
                                                                                                                        ? UserTask.TaskImportanceLevel.Normal
                                                                                                                        : UserTask.TaskImportanceLevel.Minor) { CancelAllowed = DocumentToImport != null });

            DocumentToImport = null;
            DocumentsContainer.Instance.Open(document);
        }

        public override void GetUserInput(ref bool Cancel)
        {
            // Reset on every run so a cancel from an earlier conversion does not carry into this
            // one.
            CanceledConvert = false;

            string[] filenames;
            int filterIndex;

            // The assignment inside the condition sets Cancel directly: a dialog that returns
            // false cancels the command.
            if (Cancel = !_ProjectServices.DlgOpenMultipleDocuments("Talrovel-Plan auswählen", 0, out filenames, out filterIndex))
                return;

            // Only the first selected file is opened, even though the dialog allows several;
            // Cancel becomes true when OpenDocument returns null.
            if (Cancel = (VectorDrawDocument = VectorDrawDocument.OpenDocument(filenames[0], this)) == null)
                return;
        }
    }
}
