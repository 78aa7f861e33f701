/*
 * Registers the hidden SetRohrnetzEntityZCoordinateToZero command. It moves the block reference of
 * each entity in RohrnetzEntities to Z = 0 while keeping X and Y. RohrnetzEntities must be set
 * before execution, and objects that are not block references are skipped.
 */
using System.Collections.Generic;
using System.Linq;

using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Hidden
{
    [Engine.CommandModel.CommandRegistration("SetRohrnetzEntityZCoordinateToZero", Hidden = true)]
    public class SetRohrnetzEntitiesZCoordinateToZeroCommand : CadEntityCommand
    {
        public IEnumerable<RohrnetzEntity> RohrnetzEntities { get; set; }


        public override void ExecuteNonInteractive()
        {
            foreach (CadBlockReference cadBlockReference in RohrnetzEntities.Select(rohrnetzEntity => CadInstanceProvider.CadGraphic.GetCadGraphicObject(rohrnetzEntity.CadObjectId) as CadBlockReference))
            {
                if (cadBlockReference != null)
                {
                    // A new position is built and assigned through the setter; for example (12.5,
                    // 4.0, 3.2) becomes (12.5, 4.0, 0.0).
                    cadBlockReference.Position = cadBlockReference.Position.New(x: cadBlockReference.Position.X, y: cadBlockReference.Position.Y, z: 0.0);
                }
            }
        }
    }
}
