// Stand-in for Autodesk.AutoCAD.DatabaseServices.Extents3d (AutoCAD .NET API, not served by any registry): a box in
// space, computed for real.
using System;
using Teigha.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The box between two corners.
    /// </summary>
    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = min;
            MaxPoint = max;
        }

        public Point3d MinPoint { get; private set; }

        public Point3d MaxPoint { get; private set; }

        /// <summary>
        /// Enlarges the box to hold the other box.
        /// </summary>
        public void AddExtents(Extents3d src)
        {
            MinPoint = new Point3d(Math.Min(MinPoint.X, src.MinPoint.X), Math.Min(MinPoint.Y, src.MinPoint.Y), Math.Min(MinPoint.Z, src.MinPoint.Z));
            MaxPoint = new Point3d(Math.Max(MaxPoint.X, src.MaxPoint.X), Math.Max(MaxPoint.Y, src.MaxPoint.Y), Math.Max(MaxPoint.Z, src.MaxPoint.Z));
        }
    }
}
