namespace Talrovel.Services.UserInterface
{
    /// <summary>
    /// Die Bereiche der Statusleiste.
    /// </summary>
    public enum StatusBarPanel
    {
        ProjectToolbar,
    }

    /// <summary>
    /// Das Bild neben einem Text der Statusleiste.
    /// </summary>
    public enum StatusBarImage
    {
        Ok,
        Error,
    }

    public static class StatusBarExtensions
    {
        /// <summary>
        /// Zeigt den Text in der Statusleiste; ein Fehler wird mit "Fehler:" eingeleitet.
        /// </summary>
        public static void SetTextAndShow(this IStatusBar statusBar, StatusBarPanel panel, string text, StatusBarImage image)
        {
            statusBar.StatusText = image == StatusBarImage.Error ? "Fehler: " + text : text;
        }
    }
}
