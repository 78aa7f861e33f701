namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Ein Fehler, den eine Prüfung an einem Objekt der Zeichnung findet.
    /// </summary>
    public class EntityError
    {
        /// <summary>
        /// Das Objekt mit dem Fehler.
        /// </summary>
        public CadEntity ParentEntity { get; set; }

        /// <summary>
        /// Die Beschreibung des Fehlers.
        /// </summary>
        public string Message { get; set; }

        public override string ToString()
        {
            return Message;
        }
    }
}
