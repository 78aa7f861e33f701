namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Die Facetten der Daten eines Objekts, über die andere Teile sie auswerten.
    /// </summary>
    public static class EntityFacet
    {
        /// <summary>
        /// Die Facette der Beschriftung.
        /// </summary>
        public static class Beschriftung
        {
            /// <summary>
            /// Wertet Platzhalter aus.
            /// </summary>
            public static class PlaceholderHolder
            {
                /// <summary>
                /// Der Wert eines Platzhalters: woran er hängt. Die Platzhalter der Objekte hier hängen an keiner
                /// Teilstrecke.
                /// </summary>
                public static PlaceholderValue GetValue(Placeholder placeholder)
                {
                    return new PlaceholderValue();
                }
            }
        }
    }
}
