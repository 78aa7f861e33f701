/*
 * Binds the second case of telling neighbouring labels apart to its enum value and description
 * text.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Benachbarte Beschriftungen unterscheiden (zweiter Fall).
    /// </summary>
    internal class BeschriftungenUnterscheiden2ndCase : PositionierungsStrategie
    {
        /// <summary>
        /// Only the enum value and text differ from the base; PositionierungsStrategie supplies
        /// positions, costs and settings unchanged.
        /// </summary>
        public BeschriftungenUnterscheiden2ndCase()
            : base(BeschriftungsPosition.BeschriftungenUnterscheiden2ndCase, "Benachbarte Beschriftungen unterscheiden (zweiter Fall)")
        {
        }
    }
}
