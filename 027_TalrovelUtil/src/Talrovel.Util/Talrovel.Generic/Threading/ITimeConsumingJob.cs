namespace Talrovel.Generic.Threading
{
    /// <summary>
    /// Eine länger dauernde Arbeit, die der Benutzer angezeigt bekommt, bis sie beendet ist.
    /// </summary>
    public interface ITimeConsumingJob
    {
        /// <summary>
        /// Die Beschreibung der Arbeit.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Beendet die Arbeit.
        /// </summary>
        void End();
    }
}
