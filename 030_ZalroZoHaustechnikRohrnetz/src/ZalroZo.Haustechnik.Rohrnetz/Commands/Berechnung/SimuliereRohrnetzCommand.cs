/*
 * Colours magenta every pipe segment whose graphic representation is an
 * ObstructedRohrsegmentGraphicRepresentation. It has no command registration and leaves line
 * patterns unchanged.
 */
using System.Linq;

using Talrovel.Services.Persistence;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Entities;

using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    internal class SimuliereRohrnetzCommand : RohrnetzCommand
    {
        #region Public Methods

        public override void ExecuteNonInteractive()
        {
            var rohrsegmentEntities = RohrnetzGewerkViewModel.GetEntities<RohrsegmentEntity>();
            // The is test also matches subclasses of ObstructedRohrsegmentGraphicRepresentation.
            var obstructed = rohrsegmentEntities.Filter(entity => entity.RohrsegmentGraphicRepresentation is ObstructedRohrsegmentGraphicRepresentation);

            foreach (CadGraphicObject graphic in obstructed.Select(e=>e.RohrsegmentGraphicRepresentation.Graphic))
            {
                graphic.Color = CadColor.Magenta;
            }
        }

        #endregion
    }
}
