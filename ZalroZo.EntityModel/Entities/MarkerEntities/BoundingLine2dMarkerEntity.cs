using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel.Entities.MarkerEntities
{
    /// <summary>
    /// Eine Markierung als Rahmen um die Ausdehnung von Objekten.
    /// </summary>
    public class BoundingLine2dMarkerEntity
    {
        public BoundingLine2dMarkerEntity(MarkerEntity markerEntity, BoundingBox boundingBox)
        {
            MarkerEntity = markerEntity;
            BoundingBox = boundingBox;
        }

        public MarkerEntity MarkerEntity { get; private set; }

        public BoundingBox BoundingBox { get; private set; }
    }
}
