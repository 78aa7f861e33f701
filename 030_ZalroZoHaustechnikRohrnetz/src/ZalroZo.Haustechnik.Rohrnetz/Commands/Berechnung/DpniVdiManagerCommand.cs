/*
 * Registers ShowVdiManager, which imports the component named Talrovel.Manager.DPNI as an
 * IDPNIManager and opens its VDI manager.
 */
using Talrovel.Interface.DPNI;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("ShowVdiManager")]
    internal class DpniVdiManagerCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
            var dpnIManager = Import("Talrovel.Manager.DPNI") as IDPNIManager;
            dpnIManager.ShowVDIManager();
        }
    }
}
