/*
 * Binds BeschriftungsPosition.Etageanfang to its floor-start description; without overrides,
 * candidate positions, costs and settings come from PositionierungsStrategie.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Beschriftung am Anfang der Etage.
    /// </summary>
    internal class Etageanfang : PositionierungsStrategie
    {
        public Etageanfang()
            : base(BeschriftungsPosition.Etageanfang, "Beschriftung am Anfang der Etage")
        {
        }
    }
}
