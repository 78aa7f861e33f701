using ZalroZo.CadApi;
using Talrovel.Utilities.Wpf.View;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Entities;
using ZalroZo.CadApi.CommandLine;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Haustechnik.ViewModels.HiddenCommands;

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
