using Teigha.Geometry;
using VectorDraw.Professional.vdObjects;
using ZalroZo.CadApi.VectorDrawProvider;

namespace ZalroZo.CadEditor.XRefWizard
{
    /// <summary>
    /// What the XRef wizard asks the internal CAD about a drawing to insert.
    /// </summary>
    internal static class SpaceIndependentViewerExtensions
    {
        /// <summary>
        /// The bounding box of the drawing's model space and its insertion base point (the stand-in's drawings have
        /// none of their own, so it is their origin, as in a drawing whose base point was never set).
        /// </summary>
        public static BoundingBoxWithBasePoint GetCurrentDrawingBoundingBoxAndBasePoint(this SpaceIndependentViewer viewer, vdDocument document)
        {
            return new BoundingBoxWithBasePoint
            {
                BoundingBox = viewer.GetBoundingBox(document),
                InsertionBasePoint = Point3d.Origin
            };
        }
    }
}
