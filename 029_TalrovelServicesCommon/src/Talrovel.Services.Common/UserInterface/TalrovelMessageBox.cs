using System.Windows;

namespace Talrovel.Services.UserInterface
{
    /// <summary>
    /// Meldungen an den Benutzer in einem Meldungsfenster.
    /// </summary>
    public static class TalrovelMessageBox
    {
        /// <summary>
        /// Zeigt eine Meldung, die der Benutzer nur schließen kann.
        /// </summary>
        public static void ShowCustomMessageBoxCancel(string text, string caption, MessageBoxImage image)
        {
            MessageBox.Show(text, caption, MessageBoxButton.OK, (System.Windows.MessageBoxImage)image);
        }

        /// <summary>
        /// Stellt eine Ja/Nein-Frage: <c>true</c> für Ja, <c>false</c> für Nein.
        /// </summary>
        public static bool? ShowCustomMessageBoxYesNo(string text, string caption, MessageBoxImage image)
        {
            return MessageBox.Show(text, caption, MessageBoxButton.YesNo, (System.Windows.MessageBoxImage)image) == MessageBoxResult.Yes;
        }
    }
}
