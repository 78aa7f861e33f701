using Teigha.Geometry;

namespace ZalroZo.CadEditor.XRefWizard
{
    /// <summary>
    /// For Preserving insertion point and meter per dwgunit amounts
    /// </summary>
    struct Position
    {
        public Point3d InsertionPoint;
        public double MeterPerMeasuringUnit;

        /// <summary>
        /// A position at the given coordinates.
        /// </summary>
        public Position(double x, double y)
            : this()
        {
            // The this() call zeroes every field first, so Z is always 0.0 and
            // MeterPerMeasuringUnit stays 0 until set.
            InsertionPoint = new Point3d(x, y, 0.0);
        }

        public double X
        {
            get { return InsertionPoint.X; }
        }

        public double Y
        {
            get { return InsertionPoint.Y; }
        }
    }
}
