namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Teigha.Geometry;

    public class IntersectionSweepLineAlgorithmus : SweepLineAlgorithm<IntersectionSweepLineItem>
    {
        public Collection<IntersectionSweepLineItem> Items
        {
            get { return base.AddedSweepLineItems; }
        }

        public IEnumerable<IntersectionItem> GetCrossingItems()
        {
            return null;
        }

        private bool IsDublicateComparision(IntersectionItem item1)
        {
            return true;
        }

        public void Reset()
        {
        }
    }
}
