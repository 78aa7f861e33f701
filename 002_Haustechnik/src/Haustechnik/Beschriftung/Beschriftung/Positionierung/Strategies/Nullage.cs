namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Beschriftung in Nulllage (ohne Versatz zum Aufhängepunkt).
    /// </summary>
    internal class Nullage : PositionierungsStrategie
    {
        /// <summary>
        /// Registered under BeschriftungsPosition.Nullage; all behaviour comes from the base
        /// strategy.
        /// </summary>
        public Nullage()
            : base(BeschriftungsPosition.Nullage, "Beschriftung in Nulllage (ohne Versatz zum Aufhängepunkt)")
        {
        }
    }
}
