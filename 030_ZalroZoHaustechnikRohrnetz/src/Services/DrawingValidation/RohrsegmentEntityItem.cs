/*
 * Pairs a pipe segment with the sweep-line item where it starts. The end item is not stored but
 * read through StartItem.Partner, so it follows any change to StartItem or its partner.
 */
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
	public class RohrsegmentEntityItem
    {
        public RohrsegmentEntityItem(RohrsegmentEntity rohrsegmentEntity, OverlappingSweepLineItem startItem)
        {
            this.RohrsegmentEntity = rohrsegmentEntity;
            this.StartItem = startItem;
        }

        public OverlappingSweepLineItem EndItem
        {
            get
            {
                // Throws NullReferenceException while StartItem is null.
                return this.StartItem.Partner;
            }
        }

        public RohrsegmentEntity RohrsegmentEntity
        {
            get;
            set;
        }

        public OverlappingSweepLineItem StartItem
        {
            get;
            set;
        }
	}
}
