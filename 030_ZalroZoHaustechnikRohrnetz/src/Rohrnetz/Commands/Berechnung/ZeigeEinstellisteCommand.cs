using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Commands.CommandAdapter;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    internal class ZeigeEinstellisteCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
        }

        public ZeigeEinstellisteCommand()
        {
        }
    }
}
