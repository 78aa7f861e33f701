namespace ZalroZo.Engine.ResolvedDialogs.MessageBox
{
    /// <summary>
    /// Zeigt eine Meldung an und gibt die Antwort des Benutzers zurück.
    /// </summary>
    public interface IMessageBox
    {
        StudioMessageBoxResult Show(string messageBoxText, string caption = "Hinweis", StudioMessageBoxButton button = StudioMessageBoxButton.OK,
            StudioMessageBoxImage icon = StudioMessageBoxImage.None, StudioMessageBoxResult defaultResult = StudioMessageBoxResult.OK);
    }
}
