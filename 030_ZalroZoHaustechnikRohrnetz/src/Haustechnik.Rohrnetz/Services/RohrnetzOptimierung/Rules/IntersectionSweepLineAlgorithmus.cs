namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Teigha.Geometry;

    public class IntersectionSweepLineAlgorithmus : SweepLineAlgorithm<IntersectionSweepLineItem>
    {
        private readonly List<IntersectionItem> _crossingItems = new List<IntersectionItem>();

        public Collection<IntersectionSweepLineItem> Items
        {
            get { return base.AddedSweepLineItems; }
        }

        /// <summary>
        /// Fügt die Enden des Rohrs als Ereignisse hinzu; gibt das Ereignis seines Anfangs zurück.
        /// </summary>
        public IntersectionSweepLineItem AddRohrsegmentEntity(RohrsegmentEntity rohrsegmentEntity)
        {
            var startItem = new IntersectionSweepLineItem(rohrsegmentEntity, rohrsegmentEntity.StartPoint);
            var endItem = new IntersectionSweepLineItem(rohrsegmentEntity, rohrsegmentEntity.EndPoint);
            AddItems(startItem, endItem);
            // AddItems decides which end is the start event. The returned start item may therefore
            // be the one built from EndPoint.
            return startItem.IsStartItem ? startItem : endItem;
        }

        /// <summary>
        /// Lässt die Sweep-Line laufen und gibt die Kreuzungen der Rohre zurück (jede einmal, auch über mehrere Läufe).
        /// </summary>
        public IEnumerable<IntersectionItem> GetCrossingItems()
        {
            // _crossingItems survives between calls. Calling this again without Reset only adds
            // crossings not found before.
            Execute();
            // The Where is evaluated lazily while _crossingItems grows. This filters out
            // duplicates from earlier runs and also from the current run.
            foreach (IntersectionItem item in Items.SelectMany(i => i.IntersectionItems).Where(i => !IsDublicateComparision(i)))
            {
                _crossingItems.Add(item);
            }
            return _crossingItems.ToList();
        }

        /// <summary>
        /// Two items are the same crossing if their points are equal and they name the same pair of
        /// handles in either order. For example, (A, B) and (B, A) at one point count once.
        /// </summary>
        private bool IsDublicateComparision(IntersectionItem item1)
        {
            return _crossingItems.Any(item2 => item2.IntersectionPoint.IsEqualTo(item1.IntersectionPoint)
                && new[] { item2.IntersectionHandle1, item2.IntersectionHandle2 }.OrderBy(h => h).SequenceEqual(new[] { item1.IntersectionHandle1, item1.IntersectionHandle2 }.OrderBy(h => h)));
        }

        /// <summary>
        /// Entfernt die Rohre und die gefundenen Kreuzungen für einen neuen Lauf.
        /// </summary>
        public void Reset()
        {
            // Clears both the sweep items and the collected crossings, so the next run starts
            // empty.
            Items.Clear();
            _crossingItems.Clear();
        }
    }
}
