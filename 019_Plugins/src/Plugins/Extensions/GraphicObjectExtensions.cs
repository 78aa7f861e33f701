using Talrovel.Interface;
using Talrovel.Interface.DPNI;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.ExtensionMethods
{
    public static class GraphicObjectExtensions
    {
        public const string Pipe = "ROHR";
        public const string GroundPipe = "ROHRERDVERLEGT";
        public const string RawFloorLine = "ROHDECKE_LINIE";
        public const string FloorLine = "GESCHOSSLINIE";
        public const string Unterbrechung = "Unterbrechung";
        public const string Text = "TEXT";

        public static string GetCadLayerID(this GraphicObject graphicObject)
        {
            return null;
        }

        public static bool IsLineType(this GraphicObject graphicObject)
        {
            return true;
        }
        public static bool IsTextType(this GraphicObject graphicObject)
        {
            return true;
        }
    }
}
