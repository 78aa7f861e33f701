using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Symbols;
using Talrovel.Symbols.Elements;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.ExtensionMethods
{
    public static class SymbolElementExtensions
    {
        public const double ConnectionRadius = 0.01;

        public static CadLine ToCadLine(this Line line)
        {
            return null;
        }

        public static CadEllipse ToCadEllipse(this Circle circle)
        {
            return null;
        }

        public static CadPolyLine ToCadPolyLine(this Rectangle rect)
        {
            return null;
        }

        public static CadCircle ToCadCirc(this Connection connection)
        {
            return null;
        }

        public static CadAttribute ToCadAttribute(this TextBox textBox)
        {
			return null;
        }

        public static CadGraphicObject ToCadObject(this ISymbolElement element)
        {
            return null;
        }
    }
}
