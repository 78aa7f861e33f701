namespace ZalroZo.CadApi.DocumentHandling.PickBoxQueries
{
    /// <summary>
    /// Welche Objekte eine Auswahl liefert.
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// Die Objekte (Entities) der Zeichnung.
        /// </summary>
        Entity
    }
}
