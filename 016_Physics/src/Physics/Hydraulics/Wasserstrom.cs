using Talrovel.DomainTypes;
using Talrovel.Physics.Stoffwerte;

namespace Talrovel.Physics.Hydraulics
{
    /// <summary>
    /// Repräsentiert eine Wasserstrom.
    /// </summary>
    public class Wasserstrom
    {
        /// <summary>
        /// Temperatur des Wassers im Wasserstrom.
        /// </summary>
        public Temperatur Temperatur { get; set; }

        /// <summary>
        /// Masse des Wassers.
        /// </summary>
        public Massenstrom Massenstrom { get; set; }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Wasserstrom"/>-Klasse.
        /// </summary>
        /// <param name="massenstrom">Massenstrom des Wassers.</param>
        /// <param name="temperatur">Temperatur des Wassers.</param>
        public Wasserstrom(Massenstrom massenstrom, Temperatur temperatur)
        {
            // Stored without validation. The temperature is a property of the stream and is used
            // when streams are mixed.
            this.Massenstrom = massenstrom;
            this.Temperatur = temperatur;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Wasserstrom"/>-Klasse.
        /// </summary>
        /// <param name="volumenstrom">Volumenstrom des Wassers.</param>
        /// <param name="temperatur">Temperatur des Wassers.</param>
        public Wasserstrom(Volumenstrom volumenstrom, Temperatur temperatur)
            : this(Wasser.ConvertVolumenstromToMassenstrom(volumenstrom, temperatur), temperatur)
        {
        }

        /// <summary>
        /// Wasserströme hinzufügen.
        /// </summary>
        /// <param name="linkeSeite">Linke Seite.</param>
        /// <param name="rechteSeite">Rechte Seite.</param>
        public static Wasserstrom operator +(Wasserstrom linkeSeite, Wasserstrom rechteSeite)
        {
            // Mass is conserved when two streams are combined.
            Massenstrom massenstrom = linkeSeite.Massenstrom + rechteSeite.Massenstrom;

            // Mass-weighted mixing temperature. For example, 1 kg/s at 20 and 3 kg/s at 60 give
            // (20 + 180) / 4 = 50. A total mass flow of zero yields NaN.
            Temperatur temperatur = new Temperatur(
                (linkeSeite.Massenstrom.Value * linkeSeite.Temperatur.Value + rechteSeite.Massenstrom.Value * rechteSeite.Temperatur.Value) / massenstrom.Value);

            // A new instance is returned, and neither operand is modified.
            return new Wasserstrom(massenstrom, temperatur);
        }
    }
}
