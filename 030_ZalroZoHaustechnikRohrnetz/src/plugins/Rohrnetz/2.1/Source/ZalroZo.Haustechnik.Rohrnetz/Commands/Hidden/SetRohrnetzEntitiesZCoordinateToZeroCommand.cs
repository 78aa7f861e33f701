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
                    cadBlockReference.CenterPosition = cadBlockReference.CenterPosition.New(x: cadBlockReference.CenterPosition.X, y: cadBlockReference.CenterPosition.Y, z: 0.0);
                }
            }
        }
    }
}
