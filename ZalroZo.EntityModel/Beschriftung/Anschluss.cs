namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Ein Anschluss im Schema: ein Kunden- oder Hausanschluss, ein Versorgungs- und Rohrabschnitt oder ein Keller
    /// (<see cref="Anschlusstyp"/>), mit der Nennweite seines Abgangs.
    /// </summary>
    public class Anschluss : CadEntity, IBeschriftbareEntity
    {
        /// <summary>
        /// Der Typ des Anschlusses.
        /// </summary>
        public BeschriftungsTyp Anschlusstyp { get; set; }

        /// <summary>
        /// Die Nennweite (DN) des An- bzw. Abgangs.
        /// </summary>
        public double AnAbgangsDN { get; set; }

        /// <summary>
        /// Übernimmt das Beschriftungskennzeichen: der Anschluss wird nach seinem Typ beschriftet.
        /// </summary>
        public void BeschriftungskennzeichenUebernehmen()
        {
            Beschriftungstyp = Anschlusstyp;
        }
    }
}
