namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Bauteiltyp, nach dem ein Objekt beschriftet wird; eine Beschriftungsvorlage hat Einstellungen je Typ (unter
    /// seinem Schlüssel).
    /// </summary>
    public class BeschriftungsTyp
    {
        private static readonly VsRA _vsRA = new VsRA();
        private static readonly Keller _keller = new Keller();

        protected BeschriftungsTyp(int id, string beschriftungsTypKey)
        {
            ID = id;
            BeschriftungsTypKey = beschriftungsTypKey;
        }

        public int ID { get; private set; }

        /// <summary>
        /// Der Schlüssel des Typs in den Beschriftungsvorlagen.
        /// </summary>
        public string BeschriftungsTypKey { get; private set; }

        /// <summary>
        /// Die Versorgungs- und Rohrabschnitte (VsRA).
        /// </summary>
        public static VsRA VsRA
        {
            get { return _vsRA; }
        }

        /// <summary>
        /// Die Keller.
        /// </summary>
        public static Keller Keller
        {
            get { return _keller; }
        }
    }
}
