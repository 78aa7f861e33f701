namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Eingaben, die der Benutzer in einer Zeichnung macht (Punkte, Auswahlen, Einfügen).
    /// </summary>
    public interface ICadUserActions
    {
        CadDocument Document { get; }
    }
}
