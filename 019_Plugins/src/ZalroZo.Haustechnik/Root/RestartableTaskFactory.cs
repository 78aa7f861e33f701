namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Erzeugt die Markierungen ausgewählter Objekte im Hintergrund; ein neuer Auftrag ersetzt den laufenden.
    /// </summary>
    public class RestartableTaskFactory
    {
    }
}
