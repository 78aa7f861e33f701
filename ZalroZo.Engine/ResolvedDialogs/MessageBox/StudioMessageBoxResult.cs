namespace ZalroZo.Engine.ResolvedDialogs.MessageBox
{
    /// <summary>
    /// Die Antwort des Benutzers auf eine Meldung.
    /// </summary>
    public enum StudioMessageBoxResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No,
    }
}
