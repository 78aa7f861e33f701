/*
 * Hidden command that moves block references that carry entity metadata onto the drawing plane,
 * keeping their X and Y.
 */
using System.Linq;
using Teigha.Geometry;
using ZalroZo.Engine.CommandModel;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Commands;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("FixEntityPositions", Hidden = true)]
    internal class FixEntityPositionsCommand : CadEntityCommand
    {
        /// <summary>
        /// Legt die Blockreferenzen der Objekte der Zeichnung auf die Zeichenebene (Z = 0).
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // Block references without an EntityMetadataProvider are left at their current height.
            foreach (CadBlockReference blockReference in CadDocument.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>().Where(blockReference => blockReference.EntityMetadataProvider != null))
            {
                // Point3d is immutable, so a new point with Z = 0 replaces the position.
                blockReference.Position = new Point3d(blockReference.Position.X, blockReference.Position.Y, 0);
            }
        }
    }
}
