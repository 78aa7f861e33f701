using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Commands.CommandAdapter;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("StartSchemaGenerator", CommandAdapterType = typeof (IstStrangschemaCommandAdapter))]
    internal class StarteSchemageneratorCommand : RohrnetzCommand
    {
        public StarteSchemageneratorCommand()
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
