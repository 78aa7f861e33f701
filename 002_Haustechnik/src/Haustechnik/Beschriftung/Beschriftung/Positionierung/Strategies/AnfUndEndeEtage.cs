namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Beschriftung am Anfang und am Ende der Etage.
    /// </summary>
    internal class AnfUndEndeEtage : PositionierungsStrategie
    {
        /// <summary>
        /// Binds this strategy to its position value and the text shown for it.
        /// </summary>
        public AnfUndEndeEtage()
            : base(BeschriftungsPosition.AnfUndEndeEtage, "Beschriftung am Anfang und am Ende der Etage")
        {
        }
    }
}
