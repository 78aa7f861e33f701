/*
 * Creates the CAD line of a pipe segment from its start and end points, with the segment's entity
 * metadata attached so the line and its data stay together.
 */
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    public class RohrsegmentSymbol : CadSymbol<RohrsegmentEntity>
    {
        public RohrsegmentSymbol(Point3d startPoint, Point3d endPoint, string layerId)
            : base(startPoint, endPoint, layerId)
        {
        }

        /// <summary>
        /// Erzeugt den Cad-Repräsentanten card
        /// </summary>
        /// <returns>Returns the CadGraphicsObject</returns>
        protected override CadGraphicObject CreateCadObject()
        {
            return new CadLine(StartPoint, EndPoint){AssignedEntityMetadataProvider = EntityMetadata};
        }
    }
}
