using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.EntityModel.Beschriftung
{
    /// <summary>
    /// Ein einzeiliger Text einer Beschriftung: Text, Position, Höhe, Breitenfaktor, Textstil und Ausrichtung.
    /// </summary>
    public class CadSingleLineText
    {
        public TextHorizontalMode HorizontalMode { get; set; }

        public TextVerticalMode VerticalMode { get; set; }

        public double Height { get; set; }

        public Point3d Position { get; set; }

        public string TextString { get; set; }

        public double WidthFactor { get; set; }

        public CadTextStyle TextStyle { get; set; }
    }
}
