/*
 * Registers the hidden SetRohrsegmentZCoordinateToZero command, which sets both ends of each
 * segment's line in RohrsegmentEntities to Z = 0. RohrsegmentEntities must be set beforehand, and
 * objects that are not CadLines are skipped.
 */
using System.Collections.Generic;
using System.Linq;

using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Hidden
{
    [Engine.CommandModel.CommandRegistration("SetRohrsegmentZCoordinateToZero", Hidden = true)]
    public class SetRohrsegmentsZCoordinateToZeroCommand : CadEntityCommand
    {
        public IEnumerable<RohrsegmentEntity> RohrsegmentEntities { get; set; }


        public override void ExecuteNonInteractive()
        {
            foreach (CadLine cadLine in RohrsegmentEntities.Select(rohrsegmentEntity => CadInstanceProvider.CadGraphic.GetCadGraphicObject(rohrsegmentEntity.CadObjectId) as CadLine))
            {
                if (cadLine != null)
                {
                    // Each end is cloned, set to Z 0 and assigned back through its setter; a line
                    // from (1, 2, 5) to (4, 2, 7) becomes (1, 2, 0) to (4, 2, 0).
                    CadPoint3D startPoint = cadLine.StartPoint.Clone();
                    startPoint.Z = 0;
                    cadLine.StartPoint = startPoint;

                    CadPoint3D endPoint = cadLine.EndPoint.Clone();
                    endPoint.Z = 0;
                    cadLine.EndPoint = endPoint;
                }
            }
        }
    }
}
