namespace ZalroZo.Metadata.Entities
{
    /// <summary>
    /// Die Schlüssel, unter denen die Anwendung Daten an die Figuren des internen CAD hängt
    /// (<c>vdFigure.ClientData(key)</c>).
    /// </summary>
    public enum MdClientData
    {
        /// <summary>
        /// Der Verweis einer Figur auf das Objekt des Modells, aus dem sie stammt.
        /// </summary>
        mdClientDataReference
    }
}
