namespace ZalroZo.EntityModel.Entities.MarkerEntities
{
    /// <summary>
    /// Eine Markierung eines Objekts der Zeichnung (Auswahl, Hervorhebung), über seinen Handle.
    /// </summary>
    public class MarkerEntity
    {
        public MarkerEntity(string handle)
        {
            Handle = handle;
        }

        public string Handle { get; private set; }

        /// <summary>
        /// Der Schlüssel, unter dem die Markierung geführt wird.
        /// </summary>
        public string MarkerKey { get; set; }
    }
}
