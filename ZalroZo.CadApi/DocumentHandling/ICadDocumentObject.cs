namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Ein Objekt, das zu einer Zeichnung gehört.
    /// </summary>
    public interface ICadDocumentObject
    {
        CadDocument CadDocument { get; }
    }
}
