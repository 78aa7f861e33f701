namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Die Negativmerkmale der Positionierung: Bereiche, in die eine Beschriftung nicht gelegt werden soll.
    /// </summary>
    internal static class Negativmerkmal
    {
        /// <summary>
        /// Gibt jeder Strategie die Aufhängepunkte der Textfelder der anderen Beschriftungen als Negativbereiche.
        /// </summary>
        public static void NegativbereicheZuTextFeldern(IEnumerable<BauteilBeschriftung> textFelder, IEnumerable<PositionierungsStrategie> strategien)
        {
            // Materialized once so the fields are not enumerated again for every strategy.
            var felder = textFelder.ToList();
            foreach (var strategie in strategien)
            {
                strategie.PositionierungsOptionen = strategie.PositionierungsOptionen ?? new PositionierungsOptionen();
                // The cast to object makes this a reference comparison: only fields of the same
                // entity instance are skipped. Entries are appended to any negative areas already
                // set.
                strategie.PositionierungsOptionen.Negativbereiche.AddRange(
                    felder.Where(feld => feld.ZuBeschriftendeEntity != (object)strategie.ZuBeschriftendeEntity).Select(feld => feld.AufhängePunkt));
            }
        }
    }
}
