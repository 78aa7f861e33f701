/*
 * Represents a drawing object's color as one of two named modes or as an RGB triple. The text from
 * ToString is also what Parse reads back and what equality and hashing compare. Named modes keep
 * their name in a private mode string, and plain RGB colors leave it null.
 */
using System;
using System.Globalization;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Farbe eines Zeichnungsobjekts: vom Layer (<see cref="ByLayer"/>), vom Block (<see cref="ByBlock"/>)
    /// oder ein RGB-Wert.
    /// </summary>
    public class CadColor : IEquatable<CadColor>
    {
        /// <summary>
        /// ByLayer and ByBlock hold RGB 0,0,0 like Black, but they are not equal to it, because
        /// equality compares "ByLayer" with "#000000".
        /// </summary>
        public static readonly CadColor ByLayer = new CadColor("ByLayer", 0, 0, 0);
        public static readonly CadColor ByBlock = new CadColor("ByBlock", 0, 0, 0);
        public static readonly CadColor Black = new CadColor(0, 0, 0);
        public static readonly CadColor Orange = new CadColor(255, 165, 0);
        public static readonly CadColor Magenta = new CadColor(255, 0, 255);

        private readonly string _mode;

        public CadColor(byte red, byte green, byte blue)
            : this(null, red, green, blue)
        {
        }

        private CadColor(string mode, byte red, byte green, byte blue)
        {
            _mode = mode;
            R = red;
            G = green;
            B = blue;
        }

        public byte R { get; private set; }

        public byte G { get; private set; }

        public byte B { get; private set; }

        public bool IsByLayer
        {
            get { return _mode == "ByLayer"; }
        }

        public bool IsByBlock
        {
            get { return _mode == "ByBlock"; }
        }

        /// <summary>
        /// Die Farbe als HTML-Wert "#RRGGBB" (ByLayer und ByBlock unter ihrem Namen).
        /// </summary>
        public override string ToString()
        {
            // Example: Orange (255, 165, 0) gives "#FFA500", in uppercase hex with the invariant
            // culture.
            return _mode ?? string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}", R, G, B);
        }

        /// <summary>
        /// Liest eine Farbe aus "ByLayer", "ByBlock" oder einem HTML-Wert "#RRGGBB" bzw. "#AARRGGBB".
        /// </summary>
        public static CadColor Parse(string text)
        {
            // Matching ignores case, so "bylayer" returns the shared ByLayer instance.
            if (string.Equals(text, "ByLayer", StringComparison.OrdinalIgnoreCase)) return ByLayer;
            if (string.Equals(text, "ByBlock", StringComparison.OrdinalIgnoreCase)) return ByBlock;
            // Leading '#' characters are stripped first. For "#80FFA500" the alpha byte sits above
            // bit 23 and is lost, because each cast keeps only the low byte of its shift. Null
            // text throws at TrimStart, and empty, non-hex or over-long text makes int.Parse
            // throw.
            int argb = int.Parse(text.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return new CadColor((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
        }

        public bool Equals(CadColor other)
        {
            // Hashing uses the same string, so Equals and GetHashCode agree, and a parsed
            // "#FFA500" equals the static Orange.
            return other != null && ToString() == other.ToString();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CadColor);
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
