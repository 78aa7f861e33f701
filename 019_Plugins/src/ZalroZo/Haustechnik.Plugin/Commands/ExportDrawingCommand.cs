/*
 * Exports the active DWG drawing to another file through a converter. Layer mapping, renaming and
 * the linetype, lineweight and color changes are chosen in a property dialog, and the chosen
 * mapping table is remembered per user. OnStartingCommand picks the document and preselects the
 * last used mapping. GetUserInput sets the source file name and shows the dialog, and
 * ExecuteNonInteractive runs the export and saves the mapping name. The view model carries every
 * setting between these steps, so the steps depend on this order.
 */
using System.Linq;
using VectorDraw.Geometry;
using System.Windows.Controls;
using Talrovel.Services.UserInterface;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.CadApi.Commands;
using ZalroZo.Haustechnik.ViewModels;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DwgDocumentProvider;
using System.Runtime.Serialization;
using Talrovel.Services.Persistence;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Services;

namespace ZalroZo.Haustechnik.Commands
{
  /// <summary>
  /// User options kept in the user repository. LastMappingName ties a new export to the mapping
  /// table that was active in the previous one.
  /// </summary>
  public class ExportDrawingOptions
  {
    [DataMember]
    public string LastMappingName { get; set; }
  }

  [CommandRegistration("ExportDrawing", typeof(DwgDocument))]
  internal class ExportDrawingCommand : StudioCommand
  {

		private readonly IUserRepository _userRepository;

    public DocumentBase DocumentToExport { get; set; }

    private readonly IProgressIndicator _progressIndicator;

    private readonly DrawingExporterViewModel _viewModel;

    // constructor
    public ExportDrawingCommand(DrawingExporterViewModel viewModel, IProgressIndicator progressIndicator, IUserRepository userRepository)
    {
      _viewModel = viewModel;
      _progressIndicator = progressIndicator;
      _userRepository = userRepository;
    }

    /// <summary>
    /// Schreibt die Zeichnung mit den Einstellungen des Dialogs in die gewählte Datei und merkt sich die Layerzuordnung.
    /// </summary>
    public override void ExecuteNonInteractive()
    {
      _progressIndicator.StartWork("Zeichnung exportieren");
      new DrawingConverterService().ExportDrawing(_viewModel.OriginDwgFileName, _viewModel.ExportFileName, _viewModel.ActiveMappingTable, _viewModel.SelectedCadFileVersion,
        _viewModel.IsLayerMappingActive, _viewModel.IsRename, _viewModel.IsChangeLinetype, _viewModel.IsChangeLineweight, _viewModel.IsChangeColor);
      // The name is stored only after ExportDrawing returns, so an exception during the export
      // leaves the previously saved name in place.
      _userRepository.GetObject<ExportDrawingOptions>().LastMappingName = _viewModel.ActiveMappingTable.MappingName;
      _userRepository.SaveRepository();
    }

    /// <summary>
    /// Zeigt den Dialog des Exports im Eigenschaftsdialog des Studios.
    /// </summary>
    public override void GetUserInput(ref bool Cancel)
    {
      // The source file is always the document chosen in OnStartingCommand, so that method must
      // have run before the dialog is shown.
      _viewModel.OriginDwgFileName = DocumentToExport.DocumentFile;
      ComponentInterface.Instance.Resolve<IPropertyDialog>().EditObject(_viewModel, "Zeichnung exportieren");
      Cancel = _viewModel.DialogResult != true;
    }  

    /// <summary>
    /// Exportiert wird die aktive Zeichnung, mit der zuletzt gewählten Layerzuordnung.
    /// </summary>
    public override void OnStartingCommand()
    {
      DocumentToExport = new CadCommandContext().CurrentDocument.GetDwgDocument();
      string lastMappingName = _userRepository.GetObject<ExportDrawingOptions>().LastMappingName;
      // If no table carries the saved name, for example when nothing has been saved yet, the view
      // model keeps the table that was already active.
      _viewModel.ActiveMappingTable = _viewModel.MappingTablesCollection.FirstOrDefault(table => table.MappingName == lastMappingName) ?? _viewModel.ActiveMappingTable;
    }

    public override bool CanExecute(object parameter)
    {
      // Always returns true; the document to export is taken from the current context only when
      // the command starts.
      return true;
    }
  }
}
