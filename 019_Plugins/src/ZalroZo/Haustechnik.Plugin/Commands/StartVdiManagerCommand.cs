/*
 * Resolves the DPNI manager from the application container by its registration name and shows its
 * VDI manager.
 */
using Talrovel.Interface.DPNI;
using Unity;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands
{
    [CommandRegistration("StartVDIManager")]
    public class StarteVdiManagerCommand : StudioCommand
    {

        public StarteVdiManagerCommand()
        {
        }

        /// <summary>
        /// Zeigt den VDI-Manager der Rohrnetzberechnung (DPNI).
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            ((IDPNIManager)ApplicationCore.Current.Container.Resolve<object>("Talrovel.Manager.DPNI")).ShowVDIManager();
        }
    }
}
