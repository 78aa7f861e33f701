using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using Talrovel.Services.UserInterface.StandardDialogs;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ShowEntity", Hidden=true)]
    public class ShowEntityCommand : HaustechnikCommand
    {
        private CadHandle _handle;

        private readonly IInputBox _InputBox;

        public ShowEntityCommand(IInputBox inputBox)
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
