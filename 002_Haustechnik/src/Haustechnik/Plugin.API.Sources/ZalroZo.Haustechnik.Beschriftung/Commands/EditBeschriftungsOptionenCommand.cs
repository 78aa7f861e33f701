namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.Commands;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Beschriftung.Styles;
    using ZalroZo.EntityModel.Markierung;
    using ZalroZo.EntityModel.Notification;
    using ZalroZo.Haustechnik.Beschriftung.Daten;
    using ZalroZo.Haustechnik.Beschriftung.ViewModels;
    using ZalroZo.Haustechnik.EntityModel;
    using ZalroZo.Haustechnik.EntityModel.AlgoPModel;
    using ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung;
    using Telerik.Windows.Controls;
    using ZalroZo.Haustechnik.LayerModel;
    using ZalroZo.Haustechnik.DataProvider;

    [CommandRegistration("EditLabellingOptions")]
    class EditBeschriftungsOptionenCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
        }
    }
}
