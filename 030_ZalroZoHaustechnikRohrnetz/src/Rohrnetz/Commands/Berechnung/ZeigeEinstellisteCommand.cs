/*
 * Registers the "ShowSettingList" command, which asks the pipe network provider to show the
 * setting list; its registration names IstBerechnetCommandAdapter as the command adapter.
 */
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Commands.CommandAdapter;
using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("ShowSettingList", CommandAdapterType = typeof(IstBerechnetCommandAdapter))]
    internal class ZeigeEinstellisteCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
            RohrnetzProvider.ZeigeEinstellListe();
        }

        public ZeigeEinstellisteCommand()
        {
        }
    }
}
