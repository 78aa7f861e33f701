using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Symbols;
using Talrovel.Symbols.Elements;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.ExtensionMethods
{
    public static class GraphicExtensions
    {
        public static CadBlock GetOrCreateCadBlock(this Graphic symbolGraphic, CadDocument cadDocument, string blockname, string layerID)
        {
            return null;
        }
    }
}
