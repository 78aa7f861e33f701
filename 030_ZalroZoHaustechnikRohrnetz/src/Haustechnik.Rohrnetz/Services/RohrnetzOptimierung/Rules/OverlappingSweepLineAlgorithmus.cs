namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class OverlappingSweepLineAlgorithmus : SweepLineAlgorithm<OverlappingSweepLineItem>
    {
        public Collection<OverlappingSweepLineItem> Items
        {
            get { return base.AddedSweepLineItems; }
        }

        /// <summary>
        /// Fügt die Enden des Rohrs als Ereignisse hinzu; gibt das Ereignis seines Anfangs zurück.
        /// </summary>
        public OverlappingSweepLineItem AddRohrsegmentEntity(RohrsegmentEntity rohrsegmentEntity)
        {
            var startItem = new OverlappingSweepLineItem { RohrsegmentEntity = rohrsegmentEntity, Position = rohrsegmentEntity.StartPoint };
            var endItem = new OverlappingSweepLineItem { RohrsegmentEntity = rohrsegmentEntity, Position = rohrsegmentEntity.EndPoint };
            AddItems(startItem, endItem);
            // Either end may be the start event, depending on how AddItems orders them.
            return startItem.IsStartItem ? startItem : endItem;
        }

        /// <summary>
        /// Fügt die Anschlüsse des Bauteils als Ereignisse hinzu.
        /// </summary>
        public void AddRohrnetzEntity(RohrnetzEntity rohrnetzEntity)
        {
            foreach (CadEntityConnection connection in rohrnetzEntity.GetAllConnections())
            {
                // Each connection is added as a single event, not as a start/end pair. Its
                // RohrsegmentEntity stays null.
                AddItem(new OverlappingSweepLineItem { RohrnetzEntity = rohrnetzEntity, CadEntityConnection = connection, Position = connection.VerbindungsPunkt });
            }
        }

        /// <summary>
        /// Lässt die Sweep-Line laufen: die Anschlüsse nach den Rohren, damit ein Rohr, das an einem Anschluss beginnt, dort
        /// schon auf der Sweep-Line liegt; jedes Ereignis erhält die Ereignisse, mit denen es verbunden ist.
        /// </summary>
        public override void Execute()
        {
            // OrderBy is stable and false sorts before true. Pipe events come first and connection
            // events after them, each keeping their relative order.
            List<OverlappingSweepLineItem> items = Items.OrderBy(item => item.IsConnectionItem).ToList();
            Items.Clear();
            foreach (OverlappingSweepLineItem item in items)
            {
                // ConnectedItems is replaced before every run, so links from an earlier Execute do
                // not carry over.
                item.ConnectedItems = new List<OverlappingSweepLineItem>();
                Items.Add(item);
            }
            base.Execute();
        }
    }
}
