/*
 * Finds crossings of pipe segments during a sweep: a start event compares its segment with another
 * segment and records a crossing item when their lines meet and LinienSchnitt judges it a
 * crossing.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using Teigha.Geometry;

    public partial class IntersectionSweepLineItem : SweepLineItem
    {
        public override void ProcessItem(SweepLineItem item)
        {
            var other = item as IntersectionSweepLineItem;
            // Only start events compare, so each pair is tested from the start side; other item
            // types and the segment itself are skipped.
            if (!IsStartItem || other == null || other.RohrsegmentEntity == RohrsegmentEntity)
            {
                return;
            }

            Point3d? punkt = other.RohrsegmentEntity.LineSegment.GetIntersectionPoint(RohrsegmentEntity.LineSegment);
            if (punkt.HasValue && new LinienSchnitt(other.RohrsegmentEntity.RohrsegmentCad, RohrsegmentEntity.RohrsegmentCad, punkt.Value).IsCrossing(KreuzungsOptimierungsRegel.EndToleranz))
            {
                IntersectionItems.Add(KreuzungsOptimierungsRegel.CreateIntersectionItem(other.RohrsegmentEntity, RohrsegmentEntity, punkt.Value));
            }
        }
    }
}
