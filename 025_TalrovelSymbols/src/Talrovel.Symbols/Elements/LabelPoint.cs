/*
 * Holds the three coordinates of a symbol's label point, set through the constructor or the
 * internal fields, and writes them as a LABELPOINT record.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.Symbols.Elements
{
    /// <summary>
    /// Der Beschriftungspunkt eines Symbols: dort setzt die CAD Seite die Beschriftung an.
    /// </summary>
    [ComVisible(false)]
    public class LabelPoint : ISymbolElement
    {
        public LabelPoint(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal double x, y, z;

        #region ISymbolElement Members

        public string GetSymbolString()
        {
            // For (0, 1.5, -2) this yields LABELPOINT;0.000;1.500;-2.000; and the EN-us culture
            // keeps the decimal point a dot.
            return String.Format(new System.Globalization.CultureInfo("EN-us"),
                                                  "LABELPOINT;{0:0.000};{1:0.000};{2:0.000};",
                x,
                y,
                z
                );
        }

        #endregion
    }
}
