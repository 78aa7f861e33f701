namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung;

    public partial class LeitungsVerbindungsItem : SweepLineItem
    {
        public LeitungsVerbindungsItem ContiguousCollinearTo
        {
            get;
            private set;
        }

        public bool IsFirstLine
        {
            get;
            set;
        }

        /// <summary>
        /// Der Anfang einer Leitung schließt an eine Leitung an, die die Sweep-Line schneidet und hier auf derselben Geraden
        /// endet.
        /// </summary>
        public override void ProcessItem(SweepLineItem item)
        {
            // Partner is the other end of a line on the sweep line. This start joins it if that
            // end lies within Toleranz and both lines are collinear.
            var ende = item.Partner as LeitungsVerbindungsItem;
            if (IsStartItem && ende != null && ende.Position.DistanceTo(Position) <= RohrnetzOptimierer.Toleranz && ende.Line.LineSegment.IsCollinearWith(Line.LineSegment))
            {
                // If several lines match, the last one processed wins.
                ContiguousCollinearTo = ende;
            }
        }
    }
}
