namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using System.Collections.ObjectModel;

    public class OverlappingSweepLineAlgorithmus : SweepLineAlgorithm<OverlappingSweepLineItem>
    {
        public Collection<OverlappingSweepLineItem> Items
        {
            get { return base.AddedSweepLineItems; }
        }

        public OverlappingSweepLineItem AddRohrsegmentEntity(RohrsegmentEntity rohrsegmentEntity)
        {
            return null;
        }

        public void AddRohrnetzEntity(RohrnetzEntity rohrnetzEntity)
        {
        }

        public override void Execute()
        {
        }
    }
}
