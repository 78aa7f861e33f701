using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZalroZo.CadApi.Services.SweepLine
{
    /// <summary>
    /// Eine Sweep-Line über die Ereignisse der Objekte einer Zeichnung: sie läuft in X-Richtung über die Ereignisse
    /// (<see cref="SweepLineItem"/>) und gibt jedes Ereignis an die Objekte, die sie an dieser Stelle schneidet
    /// (<see cref="SweepLineItem.ProcessItem"/>). So werden nur Objekte verglichen, deren X-Bereiche sich überdecken.
    /// </summary>
    public class SweepLineAlgorithm<T> where T : SweepLineItem
    {
        private readonly Collection<T> _addedSweepLineItems = new Collection<T>();

        /// <summary>
        /// Die Ereignisse der Sweep-Line.
        /// </summary>
        protected Collection<T> AddedSweepLineItems
        {
            get { return _addedSweepLineItems; }
        }

        /// <summary>
        /// Fügt die Ereignisse eines Objekts hinzu (Anfang und Ende werden Partner).
        /// </summary>
        public void AddItems(T startItem, T endItem)
        {
            SweepLineItem.SetPartners(startItem, endItem);
            _addedSweepLineItems.Add(startItem);
            _addedSweepLineItems.Add(endItem);
        }

        /// <summary>
        /// Fügt das Ereignis eines Punktobjekts hinzu.
        /// </summary>
        public void AddItem(T item)
        {
            _addedSweepLineItems.Add(item);
        }

        /// <summary>
        /// Lässt die Sweep-Line über alle Ereignisse laufen: ein Ereignis wird an alle Objekte gegeben, die die Sweep-Line
        /// an seiner Stelle schneidet; ein Anfang nimmt sein Objekt in diese Menge auf, ein Ende nimmt es heraus.
        /// </summary>
        public virtual void Execute()
        {
            var active = new List<T>();
            foreach (T item in _addedSweepLineItems.OrderBy(i => i, SweepLineAlgorithmComparer.Instance).ToList())
            {
                bool isStart = item.IsStartItem;
                if (!isStart)
                {
                    active.Remove((T)item.Partner);
                }
                foreach (T activeItem in active.ToList())
                {
                    item.ProcessItem(activeItem);
                }
                if (isStart && item.Partner != null)
                {
                    active.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Die Reihenfolge der Ereignisse einer Sweep-Line: nach X, dann nach Y, ein Anfang vor einem Ende an derselben Stelle.
    /// </summary>
    public class SweepLineAlgorithmComparer : IComparer<SweepLineItem>
    {
        public static readonly SweepLineAlgorithmComparer Instance = new SweepLineAlgorithmComparer();

        public static int Compare(SweepLineItem x, SweepLineItem y)
        {
            int result = x.Position.X.CompareTo(y.Position.X);
            return result != 0 ? result : x.Position.Y.CompareTo(y.Position.Y);
        }

        int IComparer<SweepLineItem>.Compare(SweepLineItem x, SweepLineItem y)
        {
            int result = Compare(x, y);
            if (result != 0 || ReferenceEquals(x, y))
            {
                return result;
            }
            return x.IsStartItem == y.IsStartItem ? 0 : (x.IsStartItem ? -1 : 1);
        }
    }
}
