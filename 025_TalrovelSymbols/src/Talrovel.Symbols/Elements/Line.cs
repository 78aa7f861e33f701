/*
 * Stores a straight segment of a symbol's graphic as a start point (x1, y1, z1) and an end point
 * (x2, y2, z2). It turns the segment into a LINE text record of six numbers, start point first.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.Symbols.Elements
{
    /// <summary>
    /// Eine Linie der grafischen Repräsentation eines Symbols.
    /// </summary>
    [ComVisible(false)]
    public class Line : ISymbolElement
    {
        #region Constructor (Parameterless)

        /// <summary>
        /// All coordinates stay 0, a zero-length segment at the origin, unless assembly code sets
        /// the internal fields.
        /// </summary>
        public Line()
        {
        }

        #endregion

        public Line(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.z1 = z1;
            this.x2 = x2;
            this.y2 = y2;
            this.z2 = z2;
        }

        internal double x1, y1, z1;
        internal double x2, y2, z2;

        #region Properties

        public double X1 { get { return x1; } }
        public double Y1 { get { return y1; } }
        public double Z1 { get { return z1; } }
        public double X2 { get { return x2; } }
        public double Y2 { get { return y2; } }
        public double Z2 { get { return z2; } }

        #endregion

        #region ISymbolElement Members

        public string GetSymbolString()
        {
            // Values are written as the start point and then the end point, each rounded to three
            // decimals with a dot, so (0,0,0) to (2.25,1,0) gives
            // LINE;0.000;0.000;0.000;2.250;1.000;0.000;
            return String.Format(new System.Globalization.CultureInfo("EN-us"),
                                                  "LINE;{0:0.000};{1:0.000};{2:0.000};{3:0.000};{4:0.000};{5:0.000};",
                x1,
                y1,
                z1,
                x2,
                y2,
                z2
                );
        }

        #endregion
    }
}
