/*
 * Registers EditRoofDrain. It collects every Dachablauf entity of the pipe network Gewerk, wraps
 * each one in a NestedEntity with a null second argument, and opens the editing through
 * EditDachablaeufeViewModel.
 */
using System.Linq;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels;

using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.EntityModel.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{       
    [CommandRegistration("EditRoofDrain")]
    public class EditDachEntwaesserung : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
            // The Select is lazy, so the NestedEntity wrappers are created only when the view
            // model enumerates DachablaufList, and anew on each enumeration.
            new EditDachablaeufeViewModel { DachablaufList = RohrnetzGewerkViewModel.GetEntities<Dachablauf>().Select(dachablauf => new NestedEntity<Dachablauf>(dachablauf, null)) }.EditDachablaeufe();
        }
    }
}
