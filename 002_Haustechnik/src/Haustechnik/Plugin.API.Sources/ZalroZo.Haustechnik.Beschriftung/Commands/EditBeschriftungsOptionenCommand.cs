/*
 * Opens the shared template selector dialog. Label commands such as LabelObject bind this same
 * singleton as their options, so what is picked here is the template they use.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.Commands;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Markierung;
    using ZalroZo.Haustechnik.Beschriftung.Daten;
    using ZalroZo.Haustechnik.Beschriftung.ViewModels;
    using ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung;
    using Telerik.Windows.Controls;
    using ZalroZo.Haustechnik.LayerModel;

    [CommandRegistration("EditLabellingOptions")]
    class EditBeschriftungsOptionenCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
            BeschriftungsVorlagenSelectorViewModel.Instance.ShowDialog();
        }
    }
}
