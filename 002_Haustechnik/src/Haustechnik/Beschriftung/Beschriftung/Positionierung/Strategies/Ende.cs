namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Beschriftung am Ende des Strangs.
    /// </summary>
    internal class Ende : PositionierungsStrategie
    {
        /// <summary>
        /// Binds this strategy to its position value and its display text.
        /// </summary>
        public Ende()
            : base(BeschriftungsPosition.Ende, "Beschriftung am Ende des Strangs")
        {
        }
    }
}
