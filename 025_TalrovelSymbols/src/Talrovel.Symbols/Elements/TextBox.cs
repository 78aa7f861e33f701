using System;
using System.Runtime.InteropServices;

namespace Talrovel.Symbols.Elements
{
    /// <summary>
    /// Ein Textfeld der grafischen Repräsentation eines Symbols: Einfügepunkt, Breite
    /// und Höhe, Drehung um die drei Achsen, Kennung, Text und Ausrichtung.
    /// </summary>
    [ComVisible(false)]
    public class TextBox : ISymbolElement
    {
        #region Constructor (Parameterless)

        public TextBox()
        {
        }

        #endregion

        /// <summary>
        /// No constructor sets these fields and there are no setters, so only code in this assembly
        /// can fill them. Otherwise they keep their defaults.
        /// </summary>
        internal double x, y, z;
        internal double width, height;
        internal double rx, ry, rz;
        internal string id = string.Empty;
        internal string text = string.Empty;
        internal TextAlign textAlign = TextAlign.Left;

        #region Properties

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Z { get { return z; } }
        public double Height { get { return height; } }
        public string Id { get { return id; } }
        public string Text { get { return text; } }

        #endregion

        #region ISymbolElement Members

        /// <summary>
        /// With the defaults, the id and text fields come out empty and the alignment as "LEFT",
        /// e.g. "...;0.000;;;LEFT;".
        /// </summary>
        public string GetSymbolString()
        {
            // Kennung und Text werden unverändert ausgegeben, nur die Ausrichtung in Großbuchstaben.
            return String.Format(new System.Globalization.CultureInfo("EN-us"),
                                                  "TEXTBOX;{0:0.000};{1:0.000};{2:0.000};{3:0.000};{4:0.000};{5:0.000};{6:0.000};{7:0.000};{8};{9};{10};",
                x,
                y,
                z,
                width,
                height,
                rx,
                ry,
                rz,
                id,
                text,
                textAlign.ToString().ToUpper()
                );
        }

        #endregion
    }
}
