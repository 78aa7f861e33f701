/*
 * Ties the Strangsymbol entity type to the generic CAD symbol base; neither constructor keeps its
 * arguments, and CreateCadObject supplies no graphic object.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.EntityModel;
    using Teigha.Geometry;

    public class StrangSymbol : CadSymbol<StrangEntity>
    {
        public StrangSymbol()
        {
        }

        public StrangSymbol(CadBlockReference blockRef, Point3d insertionPoint, string StrangId)
        {
        }

        protected override CadGraphicObject CreateCadObject()
        {
            return null;
        }
    }
}
