namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Stragies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Beschriftung am Ende des Strangs.
    /// </summary>
    internal class Ende : PositionierungsStrategie
    {
        public Ende()
            : base(BeschriftungsPosition.Ende, "Beschriftung am Ende des Strangs")
        {
        }
    }
}
