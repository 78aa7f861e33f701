/*
 * Opens the editor for the drawing validation rules and their options, passing the studio's dialog
 * factory to the validator. The validator arrives through the constructor, and the command asks
 * the user for nothing before it runs.
 */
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
        /// <summary>
        /// The validator is injected once and used for every run of this command instance.
        /// </summary>
        private readonly DrawingValidator _DrawingValidator;

        public ConfigureValidationRulesCommand(DrawingValidator drawingValidator)
        {
            _DrawingValidator = drawingValidator;
        }
        
        /// <summary>
        /// Empty on purpose, because all interaction takes place inside the validator's own dialog.
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
        }

        /// <summary>
        /// Zeigt die Regeln der Zeichnungsprüfung mit ihren Optionen zum Bearbeiten.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            _DrawingValidator.EditValidationOptions(ComponentInterface.Instance.Resolve<ZalroZo.Engine.ViewModels.StudioDialogFactory>());
        }
    }
}
