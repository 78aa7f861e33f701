// Stand-in for VectorDraw.Professional.vdPrimaries.vdColor of VectorDraw Professional (not served by any
// registry): a colour that is either the layer's or a true colour, as the callers use it. The stand-in cannot read
// or write DWG/DXF.
using System.Globalization;

namespace VectorDraw.Professional.vdPrimaries
{
    /// <summary>
    /// The colour of a layer or figure. As an int it is the RGB value 0xRRGGBB; an int assigned to a colour makes it
    /// a true colour. A colour taken from the layer reads "Layer".
    /// </summary>
    public class vdColor
    {
        private const string ByLayerText = "Layer";

        private readonly bool _byLayer;

        private readonly int _rgb;

        private vdColor(bool byLayer, int rgb)
        {
            _byLayer = byLayer;
            _rgb = rgb;
        }

        public static implicit operator vdColor(int rgb)
        {
            return new vdColor(false, rgb);
        }

        public static implicit operator int(vdColor color)
        {
            return color._rgb;
        }

        /// <summary>
        /// "Layer" for the layer's colour, otherwise "#RRGGBB".
        /// </summary>
        public override string ToString()
        {
            return _byLayer ? ByLayerText : "#" + _rgb.ToString("X6", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The colour that is taken from the figure's layer.
        /// </summary>
        internal static vdColor ByLayer()
        {
            return new vdColor(true, 0);
        }

        /// <summary>
        /// Reads a colour written by <see cref="ToString"/>.
        /// </summary>
        internal static vdColor Parse(string text)
        {
            return text == ByLayerText ? ByLayer() : int.Parse(text.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }
    }
}
