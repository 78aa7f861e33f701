/*
 * Turns an ellipse of a symbol's graphic into one CIRCLE text record of eight semicolon-terminated
 * numbers. The values come from the constructor or from code in the same assembly writing the
 * internal fields. The properties expose position and size but not the three rotations.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.Symbols.Elements
{
    /// <summary>
    /// Ein Kreis (eine Ellipse) der grafischen Repräsentation eines Symbols:
    /// Einfügepunkt, Breite und Höhe, Drehung um die drei Achsen.
    /// </summary>
    [ComVisible(false)]
    public class Circle : ISymbolElement
    {
        #region Constructor (Parameterless)

        /// <summary>
        /// Leaves every field at 0, so GetSymbolString then yields eight 0.000 values.
        /// </summary>
        public Circle()
        {
        }

        #endregion

        public Circle(double x, double y, double z, double width, double height,
                      double rx, double ry, double rz)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.width = width;
            this.height = height;
            this.rx = rx;
            this.ry = ry;
            this.rz = rz;
        }

        internal double x, y, z;
        internal double width, height;
        internal double rx, ry, rz;

        #region Properties

        public double X { get { return x; } }
        public double Y { get { return y; } }
        public double Z { get { return z; } }
        public double Width { get { return width; } }
        public double Height { get { return height; } }

        #endregion

        #region ISymbolElement Members

        public string GetSymbolString()
        {
            // EN-us forces a dot as the decimal separator and 0.000 rounds to three places, so
            // Circle(1, 2.5, 0, 10, 5, 0, 0, 90) gives
            // CIRCLE;1.000;2.500;0.000;10.000;5.000;0.000;0.000;90.000; including the trailing
            // semicolon.
            return String.Format(new System.Globalization.CultureInfo("EN-us"),
                                                  "CIRCLE;{0:0.000};{1:0.000};{2:0.000};{3:0.000};{4:0.000};{5:0.000};{6:0.000};{7:0.000};",
                x,
                y,
                z,
                width,
                height,
                rx,
                ry,
                rz
                );
        }

        #endregion
    }
}
