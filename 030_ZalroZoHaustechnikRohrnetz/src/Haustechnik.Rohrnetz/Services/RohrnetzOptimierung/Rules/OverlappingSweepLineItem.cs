namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using System.Collections.Generic;

    public partial class OverlappingSweepLineItem : SweepLineItem
    {
        public CadEntityConnection CadEntityConnection
        {
            get;
            set;
        }

        public List<OverlappingSweepLineItem> ConnectedItems
        {
            get;
            set;
        }

        public bool IsConnectionItem
        {
            get { return false; }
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

        public override void ProcessItem(SweepLineItem item)
        {
        }
    }
}
