/*
 * Opens the dialog for managing label templates. The view model arrives through the constructor
 * and is kept for the command's lifetime. ExecuteNonInteractive only shows its dialog; the command
 * asks for no input and changes nothing itself.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.Commands;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Markierung;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel.Commands;
    using Teigha.DatabaseServices;
    using Teigha.Geometry;
    using ZalroZo.CadApi.EntityModel;
    using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;
    using Unity;
    using ZalroZo.Haustechnik.Beschriftung.ViewModels;

    [CommandRegistration("EditLabellingTemplates")]
    public class EditBeschriftungsVorlageCommand : CadEntityCommand
    {
        private readonly BeschriftungsVorlagenManagerViewModel _ViewModel;

        public EditBeschriftungsVorlageCommand(BeschriftungsVorlagenManagerViewModel viewModel)
        {
            this._ViewModel = viewModel;
        }

        public override void ExecuteNonInteractive()
        {
            this._ViewModel.ShowDialog();
        }
    }
}
