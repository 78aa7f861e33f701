/*
 * Registers the "ValidateDrawing" command, which checks the current drawing's pipe network in two
 * passes: a handler first applies the connection rule, then the validator checks the whole CAD
 * document itself. All collaborators come in through the constructor and are kept in read-only
 * fields.
 */
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung;
using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("ValidateDrawing")]
    public class ValidateDrawingCommand : RohrnetzCommand
    {
        private readonly RohrnetzOptimierer _RohrnetzOptimierer;
        private readonly DrawingValidator _DrawingValidator;
        private readonly IMessageLoggerService _MessageLoggerService;
        private readonly FindRohrnetzEntitiesWithoutConnectionsValidationRule _findRohrnetzEntitiesWithoutConnectionsValidationRule;

        public override void ExecuteNonInteractive()
        {
            // The handler is built fresh on each run from the shared validator and the current
            // trade's view model.
            var handler = new DrawingValidationHandler(_DrawingValidator, RohrnetzGewerkViewModel);
            // The rule is added before Validate, so this pass runs with it.
            handler.AddDrawingValidationRule(_findRohrnetzEntitiesWithoutConnectionsValidationRule);
            handler.Validate();
            // This second pass calls the validator directly with the document and view model,
            // independent of the handler.
            _DrawingValidator.ValidateDrawing(CadDocument, RohrnetzGewerkViewModel);
        }

        public ValidateDrawingCommand(
            DrawingValidator drawingValidator
            , RohrnetzOptimierer rohrnetzOptimierer
            , IMessageLoggerService messageLoggerService
            , FindRohrnetzEntitiesWithoutConnectionsValidationRule findRohrnetzEntitiesWithoutConnectionsValidationRule)
        {
            _DrawingValidator = drawingValidator;
            _RohrnetzOptimierer = rohrnetzOptimierer;
            _MessageLoggerService = messageLoggerService;
            _findRohrnetzEntitiesWithoutConnectionsValidationRule = findRohrnetzEntitiesWithoutConnectionsValidationRule;
        }
    }
}
