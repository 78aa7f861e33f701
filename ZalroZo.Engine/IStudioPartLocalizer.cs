namespace ZalroZo.Engine
{
    /// <summary>
    /// Übersetzt die Texte der Teile des Studios (z.B. die Beschriftungen der Befehle).
    /// </summary>
    public interface IStudioPartLocalizer
    {
        string GetLocalizedString(string key);
    }
}
