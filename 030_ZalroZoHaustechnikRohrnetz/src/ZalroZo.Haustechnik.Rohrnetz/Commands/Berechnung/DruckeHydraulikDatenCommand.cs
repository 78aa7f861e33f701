/*
 * Writes the text TEST, passing 30 to ShowText, at every position stored in the section graph
 * representations of the pipe segments the user selects.
 */
using System.Linq;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    internal class DruckeHydraulikDatenCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
            var entities = Selector.SelectEntities<RohrsegmentEntity>("");

            foreach (var entity in entities)
            {
                // Flattens the section representations into their positions. The hard casts
                // require each item to be an EntityGraphicRepresentation2D holding
                // PositionGraphicRepresentation2D items, otherwise an InvalidCastException is
                // thrown.
                var points = entity.SectionsGraphRepresentationRepository.GraphRepresentations.SelectMany(item => ((EntityGraphicRepresentation2D)item).GraphicRepresentationRepository.GraphicRepresentations).Select(item => ((PositionGraphicRepresentation2D)item).Position);
                foreach (var point in points)
                {
                    ShowText(point, 30, "TEST");
                }
            }
        }
    }
}
