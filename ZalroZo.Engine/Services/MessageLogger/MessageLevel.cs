namespace ZalroZo.Engine.Services.MessageLogger
{
    /// <summary>
    /// Die Art einer Meldung.
    /// </summary>
    public enum MessageLevel
    {
        Info,
        Warning,
        Error,
    }
}
