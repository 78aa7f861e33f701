namespace Talrovel.Util.Communication
{
    /// <summary>
    /// Die Art einer Nachricht an eine andere Anwendung.
    /// </summary>
    public enum MessageType
    {
        GeneralMessage,
    }
}
