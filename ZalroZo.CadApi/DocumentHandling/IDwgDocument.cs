namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Ein Dokument des Studios, das eine Zeichnung zeigt.
    /// </summary>
    public interface IDwgDocument
    {
        CadDocument CadDocument { get; }
    }
}
