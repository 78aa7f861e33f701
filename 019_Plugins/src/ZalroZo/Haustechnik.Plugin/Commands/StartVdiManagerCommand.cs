using ZalroZo.CadApi;
using ZalroZo.CadApi.CommandLine;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.ConstraintModel;

namespace ZalroZo.Haustechnik.Commands
{
    [CommandRegistration("StartVDIManager")]
    public class StarteVdiManagerCommand : StudioCommand
    {

        public StarteVdiManagerCommand()
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
