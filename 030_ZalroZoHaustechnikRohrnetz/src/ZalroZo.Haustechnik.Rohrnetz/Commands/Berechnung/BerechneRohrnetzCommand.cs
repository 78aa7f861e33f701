/*
 * Registers CalculatePipeNetwork, whose non-interactive run only hands off to
 * RohrnetzProvider.BerechneRohrnetz.
 */
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("CalculatePipeNetwork")]
    public class BerechneRohrnetzCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
            RohrnetzProvider.BerechneRohrnetz();
        }
    }
}
