using System.Collections.Generic;

namespace Talrovel.Services.UserInterface.StandardDialogs
{
    /// <summary>
    /// Zeigt ein MessageBox mit einer Liste an, in welcher der Nutzer ein oder mehrere Objekte auswählen kann.
    /// </summary>
    public interface IListBoxSelection
    {
        #region Members

        /// <summary>
        /// Bietet dem Benutzer eine Liste von Objekten zur Auswahl und wertet anschließend die Auswahl des Nutzers aus.
        /// Der Nutzer kann bei dieser Methode nur ein Objekt selektieren        
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectsToChooseFrom">Eine Liste der Objekte zur Auswahl.</param>
        /// <param name="description">Die textuelle Beschreibung der Objekte.</param>
        /// <param name="title">Der Titel des MessageBox.</param>
        /// <returns>Das Objekt, das der Nutzer auswählt. Falls der Vorgang abgebrochen wird.</returns>
        T SelectSingle<T>(IEnumerable<T> objectsToChooseFrom, string description,
                          string title = "Bitte wählen Sie:") where T : class;

        /// <summary>
        /// Bietet dem Benutzer eine Liste von Objekten zur Auswahl und wertet anschließend die Auswahl des Nutzers aus.
        /// Der Nutzer kann von der angezeigten Liste mehrere Objekte selektieren.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectsToChooseFrom">Eine Liste der Objekte zur Auswahl.</param>
        /// <param name="description">Die textuelle Beschreibung der Objekte.</param>
        /// <param name="title">Der Titel des MessageBox.</param>
        /// <returns>Die Objekte, die der Nutzer auswählt. Falls der Vorgang abgebrochen wird, oder keine Option selektiert wird, wird null zurückgegeben.</returns>
        IEnumerable<T> SelectMultiple<T>(IEnumerable<T> objectsToChooseFrom, string description,
                                         string title = "Bitte wählen Sie:") where T : class;

        #endregion Members
    }
}
