using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ShowXData", Hidden=true)]
    public class ShowXDataCommand : HaustechnikCommand
    {
        private string _Handle;

        public ShowXDataCommand()
        {
        }

        public override void ExecuteNonInteractive()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }
    }
}
