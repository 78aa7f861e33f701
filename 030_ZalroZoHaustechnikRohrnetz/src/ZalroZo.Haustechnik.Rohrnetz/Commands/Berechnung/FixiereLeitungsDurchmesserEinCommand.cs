/*
 * Colours orange every pipe segment whose NennweiteEntity.Size is greater than its Customer_NEWI.
 * The line pattern and all other segments are left as they are.
 */
using System.Linq;

using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.EntityModel.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    internal class FixiereLeitungsDurchmesserEinCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {

            var rohrsegmentEntities = RohrnetzGewerkViewModel.GetEntities<RohrsegmentEntity>();
            // A strict comparison: Size 40 with Customer_NEWI 32 is marked, while 32 with 32 is
            // not.
            var fixedRorsegEntities = rohrsegmentEntities.Filter(rohrsegmentEntity => rohrsegmentEntity.NennweiteEntity.Size > rohrsegmentEntity.NennweiteEntity.Customer_NEWI);

            foreach (CadGraphicObject graphic in fixedRorsegEntities.Select(e=>e.RohrsegmentGraphicRepresentation.Graphic))
            {
                graphic.Color = CadColor.Orange;
            }



        }
    }
}
