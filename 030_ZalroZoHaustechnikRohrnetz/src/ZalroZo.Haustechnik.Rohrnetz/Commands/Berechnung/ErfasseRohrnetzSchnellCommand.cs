/*
 * Registers QuickScanPipeNetwork. It performs the same capture as ScanPipeNetwork with the same
 * injected services, except that its constructor sets ErfasseSchnell to true, so the inherited
 * ExecuteNonInteractive passes true to ErfasseRohrnetz.
 */
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Services.DrawingValidation;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("QuickScanPipeNetwork")]
    public class ErfasseRohrnetzSchnellCommand : ErfasseRohrnetzCommand
    {
        public ErfasseRohrnetzSchnellCommand(IMessageLoggerService messageLogger, DrawingValidator drawingValidator,
                                             RohrnetzOptimierer rohrnetzOptimierer, KreuzungsOptimierungsRegel kreuzungsOptimierungsRegel,
                                             FindRohrnetzEntitiesWithoutConnectionsValidationRule findRohrnetzEntitiesWithoutConnectionsValidationRule)
            : base(messageLogger, drawingValidator, rohrnetzOptimierer, kreuzungsOptimierungsRegel, findRohrnetzEntitiesWithoutConnectionsValidationRule)
        {
            // Set in the constructor, so the flag is already true whenever the inherited
            // ExecuteNonInteractive reads it.
            ErfasseSchnell = true;
        }
    }
}
