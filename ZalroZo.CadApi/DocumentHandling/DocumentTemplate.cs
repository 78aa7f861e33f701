namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Vorlage, aus der eine neue Zeichnung angelegt wird.
    /// </summary>
    public class DocumentTemplate
    {
        public DocumentTemplate(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Die Standardvorlage eines Gewerks: sie trägt den Namen des Gewerks.
        /// </summary>
        public static DocumentTemplate GetDefaultFromGewerk(object gewerk)
        {
            return new DocumentTemplate(gewerk.ToString());
        }
    }
}
