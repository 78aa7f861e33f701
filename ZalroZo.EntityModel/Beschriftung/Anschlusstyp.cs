namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Bauteiltyp eines Anschlusses: Kundenanschluss (KPA) oder Hausanschluss (HA).
    /// </summary>
    public class Anschlusstyp : BeschriftungsTyp
    {
        private static readonly Anschlusstyp _kpa = new Anschlusstyp(1, "Anschluss");
        private static readonly Anschlusstyp _ha = new Anschlusstyp(2, "HA-Anschluss");

        private Anschlusstyp(int id, string name)
            : base(id, name)
        {
        }

        /// <summary>
        /// Der Name des Typs: sein Schlüssel in den Beschriftungsvorlagen.
        /// </summary>
        public string Name
        {
            get { return BeschriftungsTypKey; }
        }

        public static Anschlusstyp KPA
        {
            get { return _kpa; }
        }

        public static Anschlusstyp HA
        {
            get { return _ha; }
        }

        public static explicit operator int(Anschlusstyp anschlusstyp)
        {
            return anschlusstyp.ID;
        }
    }
}
