/*
 * Describes a rectangle of a symbol's graphic, possibly with rounded corners, and writes it as a
 * RECTANGLE text record of ten numbers: the insertion point, width, height, the three rotations
 * and the two corner radii. Values come from the constructor or from assembly code writing the
 * internal fields. The properties expose only position and size.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.Symbols.Elements
{
    /// <summary>
    /// Ein Rechteck der grafischen Repräsentation eines Symbols: Einfügepunkt, Breite
    /// und Höhe, Drehung um die drei Achsen und die Radien der abgerundeten Ecken.
    /// </summary>
    [ComVisible(false)]
    public class Rectangle : ISymbolElement
    {
        #region Constructor (Parameterless)

        /// <summary>
        /// Every value starts at 0, including both corner radii.
        /// </summary>
        public Rectangle()
        {
        }

        #endregion

        public Rectangle(double x, double y, double z, double width, double height,
                         double rx, double ry, double rz, double radius_x, double radius_y)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.width = width;
            this.height = height;
            this.rx = rx;
            this.ry = ry;
            this.rz = rz;
            this.radius_x = radius_x;
            this.radius_y = radius_y;
        }

        internal double x, y, z;
        internal double width, height;
        internal double rx, ry, rz;
        /// <summary>
        /// Corner radii in x and y, appended after the rotations as the ninth and tenth values.
        /// </summary>
        internal double radius_x, radius_y;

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
            // The first eight values follow the Circle layout, so Rectangle(0, 0, 0, 4, 2, 0, 0,
            // 0, 0.5, 0.5) gives
            // RECTANGLE;0.000;0.000;0.000;4.000;2.000;0.000;0.000;0.000;0.500;0.500;
            return String.Format(new System.Globalization.CultureInfo("EN-us"),
                                                  "RECTANGLE;{0:0.000};{1:0.000};{2:0.000};{3:0.000};{4:0.000};{5:0.000};{6:0.000};{7:0.000};{8:0.000};{9:0.000};",
                x,
                y,
                z,
                width,
                height,
                rx,
                ry,
                rz,
                radius_x,
                radius_y
                );
        }

        #endregion
    }
}
