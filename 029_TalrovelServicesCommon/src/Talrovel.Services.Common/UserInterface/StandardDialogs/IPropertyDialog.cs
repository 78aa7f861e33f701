namespace Talrovel.Services.UserInterface.StandardDialogs
{
    /// <summary>
    /// Schnittstelle zur Bearbeitung von einem oder multiplen Objekten in einem PropertyDialog (z.B. einen PropertyGrid), der dem Nutzer erlaubt die Values der einzelnen Properties auf Objekten zu setzen.
    /// </summary>
    public interface IPropertyDialog
    {
        #region Members

        /// <summary>
        /// Zeigt einen PropertyDialog für ein Objekt
        /// </summary>
        /// <param name="obj">Zu bearbeitendes Objekt</param>
        /// <param name="title">WindowsTitle</param>
        /// <param name="description">Beschreibung des Objektes</param>
        void EditObject(object obj, string title = null, string description = null);

        /// <summary>
        /// Zeigt einen PropertyDialog für alle übergebenen Objekte.
        /// </summary>
        /// <param name="objects">Liste von zu bearbeitenden Objekten.</param>
        /// <param name="title">WindowsTitle</param>
        /// <param name="description">Beschreibung des Objektes</param>
        void EditObjects(object[] objects, string title = null, string description = null);

        #endregion Members
    }
}
