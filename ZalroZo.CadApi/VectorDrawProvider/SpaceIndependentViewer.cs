using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Rechnet über den Modellbereich eines VectorDraw-Dokuments, unabhängig davon, welcher Bereich angezeigt wird.
    /// </summary>
    public class SpaceIndependentViewer
    {
        /// <summary>
        /// Der Quader um die Figuren des Modellbereichs (Punkte, Blockreferenzen mit den Figuren ihres Blocks); eine
        /// leere Zeichnung liegt in ihrem Ursprung.
        /// </summary>
        public BoundingBox GetBoundingBox(vdDocument document)
        {
            List<Point3d> points = GetPoints(document.Model.Entities, new Vector3d()).ToList();
            return points.Count == 0 ? new BoundingBox(Point3d.Origin, Point3d.Origin) : BoundingBox.FromPoints(points);
        }

        private static IEnumerable<Point3d> GetPoints(IEnumerable<vdFigure> figures, Vector3d offset)
        {
            foreach (vdFigure figure in figures)
            {
                var point = figure as vdPoint;
                if (point != null)
                {
                    yield return new Point3d(point.InsPoint.x, point.InsPoint.y, point.InsPoint.z) + offset;
                }

                var insert = figure as vdInsert;
                if (insert != null && insert.Block != null)
                {
                    var insertion = new Vector3d(offset.X + insert.InsertionPoint.x, offset.Y + insert.InsertionPoint.y, offset.Z + insert.InsertionPoint.z);
                    foreach (Point3d blockPoint in GetPoints(insert.Block.Entities, insertion))
                    {
                        yield return blockPoint;
                    }
                }
            }
        }
    }
}
