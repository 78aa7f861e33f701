namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Commands;

    [CommandRegistration("UpdateLegend", typeof(Beschriftung.Entities.LegendeEntity))]
    class UpdateLegendCommand : CadEntityCommand
    {
        Beschriftung.Entities.LegendeEntity _oldLegend;

        public override void ExecuteNonInteractive()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }
    }
}
