namespace ZalroZo.Haustechnik
{
    /// <summary>
    /// Die Farben der Haustechnik in der Zeichnung (als Farbwert der CAD-Schnittstelle).
    /// </summary>
    public static class Farben
    {
        /// <summary>
        /// Die Farbe der Beschriftungen: die ihres Layers.
        /// </summary>
        public const string Beschriftung = "ByLayer";
    }
}
