namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    /// <summary>
    /// Das Objektmodell einer Zeichnung im Talrovel-CAD: der Modellbauer, der Objekte aus Grafikobjekten bildet,
    /// die Einstellungen der Zeichnung und die Ausführungsbereiche, in denen Änderungen übernommen werden.
    /// </summary>
    public interface ICadEntityRepository
    {
        ExecutionScopeFactory ExecutionScopeFactory { get; }

        ModelBuilder ModelBuilder { get; }

        CadEntitySettings Settings { get; }
    }
}
