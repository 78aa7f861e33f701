/*
 * Binds the first case of telling neighbouring labels apart to its enum value and description
 * text.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Benachbarte Beschriftungen unterscheiden (erster Fall).
    /// </summary>
    internal class BeschriftungenUnterscheiden1stCase : PositionierungsStrategie
    {
        /// <summary>
        /// Supplies only the enum value and text; with no overrides, positions, costs and settings
        /// are the base strategy's.
        /// </summary>
        public BeschriftungenUnterscheiden1stCase()
            : base(BeschriftungsPosition.BeschriftungenUnterscheiden1stCase, "Benachbarte Beschriftungen unterscheiden (erster Fall)")
        {
        }
    }
}
