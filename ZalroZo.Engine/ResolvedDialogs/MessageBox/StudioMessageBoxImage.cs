namespace ZalroZo.Engine.ResolvedDialogs.MessageBox
{
    /// <summary>
    /// Das Symbol einer Meldung.
    /// </summary>
    public enum StudioMessageBoxImage
    {
        None,
        Error,
        Question,
        Warning,
        Information,
    }
}
