using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Der Absatz eines Textes: der Punkt, an dem er ausgerichtet ist, und wie.
    /// </summary>
    public class CadParagraph
    {
        public CadParagraph(Point3d position, CadText.Horizontal horizontal, CadText.Vertical vertical)
        {
            Position = position;
            HorizontalAlignment = horizontal;
            VerticalAlignment = vertical;
        }

        public Point3d Position { get; set; }

        public CadText.Horizontal HorizontalAlignment { get; private set; }

        public CadText.Vertical VerticalAlignment { get; private set; }
    }
}
