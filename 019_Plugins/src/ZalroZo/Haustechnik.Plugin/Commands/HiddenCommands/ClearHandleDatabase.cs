using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("RemoveHandle", Hidden=true)]
    public class RemoveHandle : HaustechnikCommand
    {
        private readonly IInputBox _inputBox;
        private CadHandle _handle;

        public RemoveHandle(IInputBox inputBox)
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
