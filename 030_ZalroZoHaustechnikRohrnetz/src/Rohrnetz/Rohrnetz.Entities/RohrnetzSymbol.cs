/*
 * Builds the CAD side of a component: a block reference at the insertion point that carries the
 * component's entity metadata, so the block and its data stay linked.
 */
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Contracts;
using Talrovel.UniversalPipeWork;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    public class RohrnetzSymbol : CadSymbol<RohrnetzEntity>
    {
        public RohrnetzSymbol(CadBlock referencedBlock, Point3d insertionPoint, RohrnetzEntity bauteilDaten, string layerID, double[] rotation = null)
            : base(referencedBlock, insertionPoint, bauteilDaten, layerID, rotation)
        {
        }

        protected override CadGraphicObject CreateCadObject()
        {
            return new CadBlockReference(BlockDefinition, InsertionPoint){AssignedEntityMetadataProvider = EntityMetadata};
        }

        
    }
}
