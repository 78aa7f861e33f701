/*
 * Converts symbol elements into CAD primitives. ToCadObject picks a converter by the element's
 * runtime type, and each converter copies the element's coordinates into Point3d values.
 */
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Symbols;
using Talrovel.Symbols.Elements;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.ExtensionMethods
{
    public static class SymbolElementExtensions
    {
        /// <summary>
        /// Every connection becomes a circle of this fixed radius, whatever the connection's own
        /// size.
        /// </summary>
        public const double ConnectionRadius = 0.01;

        public static CadLine ToCadLine(this Line line)
        {
            return new CadLine(new Point3d(line.X1, line.Y1, line.Z1), new Point3d(line.X2, line.Y2, line.Z2));
        }

        public static CadEllipse ToCadEllipse(this Circle circle)
        {
            // X and Y are treated as the lower-left corner of the bounding box, with centre =
            // corner + half size. For example, X=2, Y=4, Width=6, Height=2 gives centre (5,5) with
            // radii 3 and 1, so unequal sides yield an ellipse.
            return new CadEllipse(new Point3d(circle.X + circle.Width / 2, circle.Y + circle.Height / 2, circle.Z), circle.Width / 2, circle.Height / 2);
        }

        public static CadPolyLine ToCadPolyLine(this Rectangle rect)
        {
            // For positive width and height the corners run counter-clockwise from (X,Y), all at
            // height Z. IsClosed adds the edge back to the first corner.
            return new CadPolyLine(new[]
            {
                new Point3d(rect.X, rect.Y, rect.Z), new Point3d(rect.X + rect.Width, rect.Y, rect.Z),
                new Point3d(rect.X + rect.Width, rect.Y + rect.Height, rect.Z), new Point3d(rect.X, rect.Y + rect.Height, rect.Z),
            }) { IsClosed = true };
        }

        public static CadCircle ToCadCirc(this Connection connection)
        {
            return new CadCircle(new Point3d(connection.X, connection.Y, connection.Z), ConnectionRadius);
        }

        public static CadAttribute ToCadAttribute(this TextBox textBox)
        {
            return new CadAttribute(textBox.Id, textBox.Text) { Position = new Point3d(textBox.X, textBox.Y, textBox.Z), Height = textBox.Height };
        }

        public static CadGraphicObject ToCadObject(this ISymbolElement element)
        {
            // Only the first matching case applies.
            switch (element)
            {
                case Line line: return line.ToCadLine();
                case Circle circle: return circle.ToCadEllipse();
                case Rectangle rect: return rect.ToCadPolyLine();
                case Connection connection: return connection.ToCadCirc();
                case TextBox textBox: return textBox.ToCadAttribute();
                // Unsupported element kinds give null instead of an exception, so callers must
                // drop nulls, as GetOrCreateCadBlock does.
                default: return null;
            }
        }
    }
}
