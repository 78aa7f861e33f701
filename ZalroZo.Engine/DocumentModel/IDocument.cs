namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Ein Dokument, das in einem Editor des Studios bearbeitet wird.
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// Der Eintrag des Dokuments im Projekt, zu dem es gehört.
        /// </summary>
        ProjectValue ProjectValue { get; }

        /// <summary>
        /// Wird aufgerufen, wenn der Editor des Dokuments aktiv wird.
        /// </summary>
        void OnActivate(object sender, DocumentEventArgs e);

        /// <summary>
        /// Wird aufgerufen, wenn der Editor des Dokuments in den Hintergrund tritt.
        /// </summary>
        void OnDeactivate(object sender, DocumentEventArgs e);
    }
}
