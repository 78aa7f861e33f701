namespace ZalroZo.Engine.Contracts.UserInterface
{
    /// <summary>
    /// Ein Editor, der seine Änderungen auf das bearbeitete Objekt überträgt.
    /// </summary>
    public interface IEditor
    {
        void SubmitChanges();
    }

    /// <summary>
    /// Ein Editor für Objekte des Typs <typeparamref name="T"/>.
    /// </summary>
    public interface IEditor<in T>
    {
        /// <summary>
        /// Bearbeitet das Objekt; <c>true</c>: übernommen, <c>false</c>: abgebrochen, <c>null</c>: verworfen.
        /// </summary>
        bool? Edit(T objectToEdit);
    }
}
