/*
 * Imports Talrovel.Manager.DPNI as an IDPNIManager and opens its VDI manager, like
 * DpniVdiManagerCommand, but without a command registration.
 */
using Talrovel.Interface.DPNI;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    internal class ErstelleMaterialauszugCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
            var dpnIManager = Import("Talrovel.Manager.DPNI") as IDPNIManager;
            dpnIManager.ShowVDIManager();
        }
    }
}
