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

namespace ZalroZo.Haustechnik.Commands
{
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

    // constructor
    public ExportDrawingCommand(DrawingExporterViewModel viewModel, IProgressIndicator progressIndicator, IUserRepository userRepository)
    {
    }

    public override void ExecuteNonInteractive()
    {
    }

    public override void GetUserInput(ref bool Cancel)
    {
    }  

    public override void OnStartingCommand()
    {
    }

    public override bool CanExecute(object parameter)
    {
      return true;
    }
  }
}
