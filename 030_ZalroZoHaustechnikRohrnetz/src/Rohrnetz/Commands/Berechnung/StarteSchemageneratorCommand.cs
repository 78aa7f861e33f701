using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.AcDbExtensionObjects;
using ZalroZo.Haustechnik.Commands.CommandAdapter;
using ZalroZo.Haustechnik.Entities.RohrArten;
using ZalroZo.Haustechnik.Rohrnetz.Contracts;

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
