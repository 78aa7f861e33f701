namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.Commands;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Beschriftung.Styles;
    using ZalroZo.EntityModel.Markierung;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.Engine.CommandModel.ValueRequests;
    using ZalroZo.EntityModel.Commands;
    using Teigha.DatabaseServices;
    using Teigha.Geometry;
    using ZalroZo.CadApi.EntityModel;
    using ZalroZo.Engine.Notifying;
    using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;
    using Microsoft.Practices.Unity;
    using ZalroZo.Haustechnik.Beschriftung.ViewModels;
    using ZalroZo.EntityModel.Notification;

    [CommandRegistration("EditLabellingTemplates")]
    public class EditBeschriftungsVorlageCommand : CadEntityCommand
    {
        public EditBeschriftungsVorlageCommand(BeschriftungsVorlagenManagerViewModel viewModel)
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
