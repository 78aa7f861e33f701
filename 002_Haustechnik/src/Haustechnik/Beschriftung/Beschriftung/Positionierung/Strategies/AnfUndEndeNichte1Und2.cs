namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Beschriftung am Anfang und am Ende, nicht an Ästen erster und zweiter Ordnung.
    /// </summary>
    internal class AnfUndEndeNichte1Und2 : PositionierungsStrategie
    {
        /// <summary>
        /// Binds this strategy to its position value and the text shown for it in the selection.
        /// </summary>
        public AnfUndEndeNichte1Und2()
            : base(BeschriftungsPosition.AnfUndEndeNichte1Und2, "Beschriftung am Anfang und am Ende, nicht an Ästen erster und zweiter Ordnung")
        {
        }
    }
}
