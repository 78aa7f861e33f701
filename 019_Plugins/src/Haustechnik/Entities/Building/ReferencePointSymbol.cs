/*
 * Draws a reference point as one block placed at the insertion point: a circle of radius 0.5 with
 * a cross centred on that point. The block reference carries the entity's metadata.
 */
using ZalroZo.Haustechnik.Configuration;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Entities.Building
{

    public class ReferencePointSymbol : CadSymbol<ReferencePointEntity>
    {



        #region Overrides

        /// <summary>
        /// Der Referenzpunkt: ein Kreis mit einem Kreuz an seinem Einfügepunkt.
        /// </summary>
        protected override CadGraphicObject CreateCadObject() {
            var block = new CadBlock(InsertionPoint);
            block.Add(new CadCircle(InsertionPoint, 0.5));
            // Each line runs from one unit before to one unit past the insertion point, so every
            // arm of the cross reaches 0.5 beyond the circle.
            block.Add(new CadLine(InsertionPoint - Vector3d.XAxis, InsertionPoint + Vector3d.XAxis));
            block.Add(new CadLine(InsertionPoint - Vector3d.YAxis, InsertionPoint + Vector3d.YAxis));
            return new CadBlockReference(block, InsertionPoint) { AssignedEntityMetadataProvider = EntityMetadata };
        }

        #endregion

    }
}
