namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Bauzustand eines Objekts.
    /// </summary>
    public interface IStatus
    {
        /// <summary>
        /// Gibt an, ob das Objekt abgebaut ist.
        /// </summary>
        bool IstAbgebaut { get; }
    }
}
