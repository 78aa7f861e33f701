using System.Windows.Media;

namespace Talrovel.Services.UserInterface.StandardDialogs
{
    /// <summary>
    /// Prompt and title fall back to fixed German strings, so callers in other cultures should pass
    /// their own text. GetString is documented as forcing an entry, GetFileName as asking for the
    /// name a file is saved under.
    /// </summary>
    public interface IInputBox
    {
        #region Members

        /// <summary>
        /// Liest eine Dateinamen, in der die Datei mit entsprechender Extension gespeicht werden soll ein.
        /// </summary>
        /// <param name="prompt">Text der über dem Eingabefeld steht.</param>
        /// <param name="title">Titel der InputBox.</param>
        /// <param name="image">Zu zeigendes Image in der InputBox.</param>
        /// <param name="defaultText">Default-Textwert im Eingabefeld.</param>
        /// <returns>Dateiname.</returns>
        string GetFileName(string prompt = "Eingabe", string title = "Hinweis", ImageSource image = null,
                           string defaultText = "");

        /// <summary>
        /// Liest eine Eingabe des Benutzers - per Zwangseingabe.
        /// </summary>
        /// <param name="prompt">Text der über dem Eingabefeld steht.</param>
        /// <param name="title">Titel der InputBox.</param>
        /// <param name="image">Zu zeigendes Image in der InputBox.</param>
        /// <param name="defaultText">Default-Textwert im Eingabefeld.</param>
        /// <returns>Eingabestring.</returns>
        string GetString(string prompt = "Eingabe", string title = "Hinweis", ImageSource image = null,
                         string defaultText = "");

        #endregion Members
    }
}
