/*
 * Hidden command that moves each block reference whose converted entity has the class id
 * Referenzpunkt onto Z = 0.
 */
using System.Linq;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("FixReferencePointPositions", Hidden = true)]
    class FixReferencePointPositions : CadEntityCommand
    {
        /// <summary>
        /// Legt die Referenzpunkte der Etagen auf die Zeichenebene (Z = 0).
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            foreach (CadBlockReference blockReference in CadDocument.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>()
                .Where(blockReference => (blockReference.GetConvertedEntity() as CadEntity)?.EntityClassId == "Referenzpunkt"))
            {
                // Only Z changes, so a point at (5, 3, 2.8) becomes (5, 3, 0).
                blockReference.Position = new Point3d(blockReference.Position.X, blockReference.Position.Y, 0);
            }
        }
    }
}
