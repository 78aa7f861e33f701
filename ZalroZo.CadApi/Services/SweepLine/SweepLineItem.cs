using Teigha.Geometry;

namespace ZalroZo.CadApi.Services.SweepLine
{
    /// <summary>
    /// Ein Ereignis einer Sweep-Line: ein Punkt der Zeichnung, an dem die Sweep-Line (von links nach rechts) ein Objekt
    /// erreicht oder verlässt. Der Anfang und das Ende eines Objekts sind Partner; ein Punktobjekt hat keinen Partner.
    /// </summary>
    public abstract class SweepLineItem
    {
        /// <summary>
        /// Der Punkt des Ereignisses.
        /// </summary>
        public Point3d Position { get; set; }

        /// <summary>
        /// Das andere Ereignis desselben Objekts (Anfang bzw. Ende), <c>null</c> bei einem Punktobjekt.
        /// </summary>
        public SweepLineItem Partner { get; set; }

        /// <summary>
        /// Gibt an, ob das Ereignis der Anfang seines Objekts ist (es liegt links vom Ende oder ist ein Punktobjekt).
        /// </summary>
        public bool IsStartItem { get; private set; } = true;

        /// <summary>
        /// Verbindet Anfang und Ende eines Objekts (der linke Punkt wird der Anfang).
        /// </summary>
        public static void SetPartners(SweepLineItem startItem, SweepLineItem endItem)
        {
            if (SweepLineAlgorithmComparer.Compare(endItem, startItem) < 0)
            {
                SweepLineItem item = startItem;
                startItem = endItem;
                endItem = item;
            }
            startItem.Partner = endItem;
            startItem.IsStartItem = true;
            endItem.Partner = startItem;
            endItem.IsStartItem = false;
        }

        /// <summary>
        /// Wird für jedes Objekt aufgerufen, das die Sweep-Line gerade schneidet, wenn sie dieses Ereignis erreicht.
        /// </summary>
        public virtual void ProcessItem(SweepLineItem item)
        {
        }
    }
}
