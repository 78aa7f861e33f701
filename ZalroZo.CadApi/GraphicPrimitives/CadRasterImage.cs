using Teigha.Geometry;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Rasterbild in der Zeichnung: die Bytes seiner Bilddatei, eingefügt mit der linken unteren Ecke am
    /// <see cref="InsertionPoint"/>; jeder seiner Bildpunkte ist <see cref="PixelWidth"/> breit und
    /// <see cref="PixelHeight"/> hoch.
    /// </summary>
    public class CadRasterImage : CadGraphicObject
    {
        public CadRasterImage(string name, byte[] imageData, int columns, int rows)
        {
            Name = name;
            ImageData = imageData;
            Columns = columns;
            Rows = rows;
        }

        /// <summary>
        /// Der Name des Bildes (der Name seiner Datei).
        /// </summary>
        public string Name { get; private set; }

        public byte[] ImageData { get; private set; }

        /// <summary>
        /// Die Zahl der Bildpunkte in X.
        /// </summary>
        public int Columns { get; private set; }

        /// <summary>
        /// Die Zahl der Bildpunkte in Y.
        /// </summary>
        public int Rows { get; private set; }

        public Point3d InsertionPoint { get; set; }

        public double PixelWidth { get; set; }

        public double PixelHeight { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            InsertionPoint = InsertionPoint.TransformBy(transform);
            PixelWidth *= GetScale(transform);
            PixelHeight *= GetScale(transform);
        }

        public override BoundingBox GetBoundingBox()
        {
            return new BoundingBox(InsertionPoint, new Point3d(InsertionPoint.X + Columns * PixelWidth, InsertionPoint.Y + Rows * PixelHeight, InsertionPoint.Z));
        }
    }
}
