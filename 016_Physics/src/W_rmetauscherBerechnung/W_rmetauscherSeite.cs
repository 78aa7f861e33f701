namespace Talrovel.Physics.WärmetauscherBerechnung
{
    /// <summary>
    /// Seite des Wärmetauschers.
    /// </summary>
    public enum WärmetauscherSeite
    {
        /// <summary>
        /// Primärseite (wärmeabgebendes Fluid)
        /// </summary>
        Primär,

        /// <summary>
        /// Sekundärseite (wärmeaufnehmendes Fluid)
        /// </summary>
        Sekundär
    }
}
