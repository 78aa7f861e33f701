using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi.Commands;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Commands
{
    [CommandRegistration("ConfigureDrawingValidation")]
    public class ConfigureValidationRulesCommand : CadApiCommand
    {
        private readonly DrawingValidator _DrawingValidator;

        public ConfigureValidationRulesCommand(DrawingValidator drawingValidator)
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
