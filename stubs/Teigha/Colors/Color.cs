// Stand-in for Teigha.Colors.Color (ODA Teigha .NET, not served by any registry): a colour that keeps the method and
// the colour index it is made from; it converts nothing to RGB.
namespace Teigha.Colors
{
    /// <summary>
    /// A colour of a drawing object.
    /// </summary>
    public sealed class Color
    {
        private Color(ColorMethod colorMethod, short colorIndex)
        {
            ColorMethod = colorMethod;
            ColorIndex = colorIndex;
        }

        public ColorMethod ColorMethod { get; }

        public short ColorIndex { get; }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            return new Color(colorMethod, colorIndex);
        }
    }
}
