using System;
using System.ComponentModel;

namespace Talrovel.Services.UserInterface
{
    /// <summary>
    /// ProgressValue is meant to lie between ProgressMin and ProgressMax. ShowInfo takes its
    /// interval in seconds and afterwards resets the text to "Fertig". CreateMessage shows its
    /// message until the returned object is disposed, so wrap it in using; by default it also shows
    /// the wait cursor.
    /// </summary>
    public interface IStatusBar
    {
        #region Members

        /// <summary>
        /// Zeigt an, dass der Fortschrittsbalken in der Statusleiste unbestimmt ist oder nicht.
        /// </summary>
        bool IsIndeterminate { get; set; }

        /// <summary>
        /// Setzt den Maximalwert des Fortschrittsbalkens in der Statusleiste.
        /// </summary>
        int ProgressMax { get; set; }

        /// <summary>
        /// Setzt den Minimalwert des Fortschrittsbalkens in der Statusleiste.
        /// </summary>
        int ProgressMin { get; set; }

        /// <summary>
        /// Setzt den aktuellen Wert des Fortschrittsbalkens in der Statusleiste.
        /// </summary>
        int ProgressValue { get; set; }

        /// <summary>
        /// Übergibt ein Control der Statusleiste hinzufügen.
        /// </summary>
        object StatusBarExtension { get; set; }

        /// <summary>
        /// Setzt den Text in der Statusleiste.
        /// </summary>
        string StatusText { get; set; }

        /// <summary>
        /// Zeigt eine Mitteilung in der Statusleiste für intervall Sekunden und setzt den StatusText auf "Fertig" zurück.
        /// </summary>
        /// <param name="text">Anzuzeigende Nachricht</param>
        /// <param name="intervall">Zeit in Sekunden</param>
        void ShowInfo(string text, int intervall = 0);

        /// <summary>
        /// Zeigt eine Nachricht für die Dauer des CreateMesssage-Scopes.
        /// </summary>
        /// <example>using (statusBar.CreateMessage("Test", true))
        /// {
        /// //...mach sauber :)
        /// }
        /// </example>
        /// <param name="message">Anzuzeigende Nachricht</param>
        /// <returns></returns>
        IDisposable CreateMessage(string message, bool showWaitCursor = true);

        #endregion Members

        #region Events

        /// <summary>
        /// Declared here because this interface does not inherit INotifyPropertyChanged, yet
        /// bindings need change notices.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        #endregion Events
    }
}
