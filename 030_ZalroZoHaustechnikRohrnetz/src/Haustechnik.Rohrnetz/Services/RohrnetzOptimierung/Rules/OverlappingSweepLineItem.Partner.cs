namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    public partial class OverlappingSweepLineItem
    {
        /// <summary>
        /// Das andere Ereignis desselben Objekts (Anfang bzw. Ende).
        /// </summary>
        public new OverlappingSweepLineItem Partner
        {
            // The cast holds only when the base partner is an OverlappingSweepLineItem; a partner
            // of any other type throws InvalidCastException, and a missing partner reads as null.
            get { return (OverlappingSweepLineItem)base.Partner; }
        }
    }
}
