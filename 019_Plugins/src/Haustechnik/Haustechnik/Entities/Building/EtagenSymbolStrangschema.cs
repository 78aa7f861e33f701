using Teigha.Geometry;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Entities.Building
{
    public class EtagenSymbolStrangschema : CadSymbol<EtagenEntity>
    {
        private double _Breite;
        private Point3d _BottomLeftPoint;

        public EtagenSymbolStrangschema(EtagenEntity EtagenEntity, Point3d bottomLeftPoint, double breite)
        {
        }

        protected override CadGraphicObject CreateCadObject()
        {
            return null;
        }
    }
}
