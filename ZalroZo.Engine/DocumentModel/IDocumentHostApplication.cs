namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Die Anwendung, in der die Dokumente des Studios bearbeitet werden.
    /// </summary>
    public interface IDocumentHostApplication
    {
        string ApplicationName { get; }

        bool IsExternalApplication { get; }

        void Focus();
    }
}
