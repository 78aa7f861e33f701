using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;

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
