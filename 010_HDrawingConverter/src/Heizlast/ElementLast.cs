using ZalroZo.Haustechnik.Heizlast.Entities.Heizflaechen;

namespace ZalroZo.Haustechnik.Heizlast.Entities.Elementlast
{
    /// <summary>
    /// Die Last eines Heizelements: eine Heizfläche mit ihrer Regelung, ihrem Winkel und den Beschriftungen ihrer
    /// Anschlüsse.
    /// </summary>
    public class ElementLast : HeizflaechenBasisEntity
    {
        /// <summary>
        /// Die Regelung (z.B. <see cref="Rohrnetz.Entities.RohrnetzBaseEntity.HeizkoerperAnlageR"/>).
        /// </summary>
        public string Controltype { get; set; }

        /// <summary>
        /// Der Winkel der Heizfläche [Grad].
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// Die Beschriftungen der Anschlüsse nah und fern der Anbindung.
        /// </summary>
        public string LayoutAnschlussnaheBeschriftung { get; set; }

        public string LayoutAnschlussferneBeschriftung { get; set; }
    }
}
