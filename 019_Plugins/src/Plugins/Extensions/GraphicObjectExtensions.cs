using Talrovel.Interface;
using System;
using Talrovel.Interface.DPNI;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.LayerModel;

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

        /// <summary>
        /// Die Id des Layers in der Zeichnung, der zum Talrovel-Layer des Objekts gehört.
        /// </summary>
        public static string GetCadLayerID(this GraphicObject graphicObject)
        {
            // Layer must be the exact, case-sensitive name or numeric value of a TalrovelLayerId
            // member. Otherwise Enum.Parse throws ArgumentException.
            return LogicalLayers.Instance[(TalrovelLayerId)Enum.Parse(typeof(TalrovelLayerId), graphicObject.Layer)].CadLayerID;
        }

        /// <summary>
        /// Gibt an, ob das Objekt eine Linie ist (Rohr, erdverlegtes Rohr, Rohdecken- oder Geschosslinie, Unterbrechung).
        /// </summary>
        public static bool IsLineType(this GraphicObject graphicObject)
        {
            // Class is compared case-sensitively. Unterbrechung is matched in mixed case, unlike
            // the other upper-case class names.
            return graphicObject.Class == Pipe || graphicObject.Class == GroundPipe || graphicObject.Class == RawFloorLine
                || graphicObject.Class == FloorLine || graphicObject.Class == Unterbrechung;
        }
        public static bool IsTextType(this GraphicObject graphicObject)
        {
            return graphicObject.Class == Text;
        }
    }
}
