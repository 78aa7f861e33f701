/*
 * Binds BeschriftungsPosition.Anfang to its start-of-run description text; with no overrides,
 * candidate positions, costs and settings come from PositionierungsStrategie.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Beschriftung am Anfang des Strangs.
    /// </summary>
    internal class Anfang : PositionierungsStrategie
    {
        public Anfang()
            : base(BeschriftungsPosition.Anfang, "Beschriftung am Anfang des Strangs")
        {
        }
    }
}
