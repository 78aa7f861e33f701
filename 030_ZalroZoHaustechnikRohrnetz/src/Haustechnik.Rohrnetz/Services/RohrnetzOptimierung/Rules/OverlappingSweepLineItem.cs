/*
 * Sweep events that link pipe ends to component connections and pipes to collinear pipes they
 * overlap. Connection links run both ways, overlap links one way.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using System.Collections.Generic;
    using System.Linq;

    public partial class OverlappingSweepLineItem : SweepLineItem
    {
        public CadEntityConnection CadEntityConnection
        {
            get;
            set;
        }

        /// <summary>
        /// OverlappingSweepLineAlgorithmus.Execute gives every item a new list before the sweep;
        /// ProcessItem only appends, so this must be set first.
        /// </summary>
        public List<OverlappingSweepLineItem> ConnectedItems
        {
            get;
            set;
        }

        /// <summary>
        /// Execute orders by this flag: false sorts first, so pipe events precede connection
        /// events.
        /// </summary>
        public bool IsConnectionItem
        {
            get { return CadEntityConnection != null; }
        }

        public RohrnetzEntity RohrnetzEntity
        {
            get;
            set;
        }

        public RohrsegmentEntity RohrsegmentEntity
        {
            get;
            set;
        }

        /// <summary>
        /// Ein Anschluss wird mit den Enden der Rohre verbunden, die in ihm liegen; der Anfang eines Rohrs mit den Rohren,
        /// die es auf einer Strecke überlappen.
        /// </summary>
        public override void ProcessItem(SweepLineItem item)
        {
            // A hard cast, so a foreign item type throws InvalidCastException.
            var rohr = (OverlappingSweepLineItem)item;
            if (IsConnectionItem)
            {
                // Both ends of the pipe are tested; a pipe with both ends within the tolerance of
                // the connection gets two links.
                foreach (OverlappingSweepLineItem ende in new[] { rohr, rohr.Partner }.Where(e => e.Position.DistanceTo(Position) <= RohrnetzOptimierer.Toleranz))
                {
                    ende.ConnectedItems.Add(this);
                    ConnectedItems.Add(ende);
                }
            }
            else if (IsStartItem && RohrsegmentEntity.LineSegment.IsCollinearWith(rohr.RohrsegmentEntity.LineSegment)
                && RohrsegmentEntity.GetClosestPoint(rohr.Position).DistanceTo(RohrsegmentEntity.GetClosestPoint(rohr.Partner.Position)) > RohrnetzOptimierer.Toleranz)
            {
                // Overlap, not touching: this segment from 0 to 10 and the other from 8 to 15 give
                // closest points 8 and 10, distance 2 above the tolerance; the other from 10 to 15
                // gives 10 and 10, no link.
                ConnectedItems.Add(rohr);
            }
        }
    }
}
