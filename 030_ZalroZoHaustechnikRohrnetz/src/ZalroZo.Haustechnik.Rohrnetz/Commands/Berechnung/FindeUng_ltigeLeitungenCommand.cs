/*
 * Registers the hidden FindeUngültigeLeitungen command, which recolours the graphic of pipe
 * segments of the pipe network Gewerk orange and gives them the Predashed line pattern.
 */
using System.Linq;

using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.EntityModel.Entities;

using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("FindeUngültigeLeitungen", Hidden = true)]
    public class FindeUngültigeLeitungenCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
            var rohrsegmentEntities = RohrnetzGewerkViewModel.GetEntities<RohrsegmentEntity>();
            // The predicate returns true for every entity, so every segment of the Gewerk is
            // recoloured and re-patterned.
            var rosegs = rohrsegmentEntities.Filter(entity => true);

            foreach (CadGraphicObject graphic in rosegs.Select(e=>e.RohrsegmentGraphicRepresentation.Graphic))
            {
                graphic.Color = CadColor.Orange;
                graphic.LinePattern = CadLineProvider.Predashed;
            }
        }
    }
}
