namespace ZalroZo.Haustechnik.Beschriftung.Daten
{
    using System.Collections.Generic;

    /// <summary>
    /// Die Beschriftungsdaten eines Objekts aus der Rohrnetzberechnung (DPNI): sein Beschriftungsobjekt, die
    /// Informationen, die es zur Beschriftung anbietet, und ihre Werte.
    /// </summary>
    class DpniBeschriftungsData
    {
        private readonly Dictionary<string, string> _werte = new Dictionary<string, string>();

        public string ID { get; set; }

        public string BeschriftungsObjektTyp { get; set; }

        public List<DpniBeschriftungsInformation> BeschrifungsInformation { get; } = new List<DpniBeschriftungsInformation>();

        /// <summary>
        /// Der Wert unter der Id ("Objekt:Merkmal", die Einheit unter "Objekt:Merkmal_EINHEIT"), <c>null</c>, wenn es keinen gibt.
        /// </summary>
        public string GetWert(string valueId)
        {
            string wert;
            return _werte.TryGetValue(valueId, out wert) ? wert : null;
        }
    }

    /// <summary>
    /// Eine Information eines Beschriftungsobjekts: ihre Werte.
    /// </summary>
    class DpniBeschriftungsInformation
    {
        public DpniBeschriftungsWerte Wert { get; } = new DpniBeschriftungsWerte();
    }

    /// <summary>
    /// Die Werte einer Information unter ihrem Namen.
    /// </summary>
    class DpniBeschriftungsWerte : List<DpniBeschriftungsWert>
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Ein Wert einer Information: sein Typ.
    /// </summary>
    class DpniBeschriftungsWert
    {
        public string WerteTyp { get; set; }
    }
}
