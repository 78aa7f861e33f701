using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ShowHandle", Hidden=true)]
    public class ShowHandleCommand : HaustechnikCommand
    {
        private string _Handle;

        public override void GetUserInput(ref bool Cancel)
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
