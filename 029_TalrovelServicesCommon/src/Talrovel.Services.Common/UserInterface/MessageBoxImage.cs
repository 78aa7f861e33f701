namespace Talrovel.Services.UserInterface
{
    /// <summary>
    /// Das Symbol einer Meldung von <see cref="TalrovelMessageBox"/> (die Werte sind die von WPF; die Aufrufer brauchen
    /// so kein WPF).
    /// </summary>
    public enum MessageBoxImage
    {
        None = 0,
        Hand = 16,
        Stop = 16,
        Error = 16,
        Question = 32,
        Exclamation = 48,
        Warning = 48,
        Asterisk = 64,
        Information = 64
    }
}
