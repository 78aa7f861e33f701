using System.Collections.Generic;

namespace Talrovel.Services.UserInterface.StandardDialogs
{
    /// <summary>
    /// Zeigt ein MessageBox mit einem ComboBox an, die es ermöglicht eine von einigen Optionen zu wählen.
    /// </summary>
    public interface IComboBoxSelection
    {
        #region Members

        /// <summary>
        /// Bietet dem Benutzer eine Liste von Objekten zur Auswahl und gibt das anschließend ausgewählte Objekt zurück.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectsToChooseFrom">Eine Liste der Objekte zur Auswahl</param>
        /// <param name="description">Die textuelle Beschreibung der Objekte</param>
        /// <param name="title">Die Beschreibung der Auswahl.</param>
        /// <param name="selectedItem">Das vorausgewählte Element. Wenn nicht %gesetzt%, dann wird standardmäßig das erste Element der Liste genommen.</param>
        /// <returns>Return the given objects from an comboboxlist which the user selected at first.</returns>
        T SelectSingle<T>(IEnumerable<T> objectsToChooseFrom, string description, string title = "Bitte wählen Sie:",
                          T selectedItem = null) where T : class;

        /// <summary>
        /// Zeigt die Auswahl an; gibt <c>false</c> zurück, wenn der Benutzer abgebrochen hat.
        /// </summary>
        bool PopSelection();

        /// <summary>
        /// Das in der zuletzt angezeigten Auswahl gewählte Objekt.
        /// </summary>
        object Selection { get; }

        #endregion Members
    }
}
