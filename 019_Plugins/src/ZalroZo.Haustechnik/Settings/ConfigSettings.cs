namespace ZalroZo.Haustechnik.Settings
{
    /// <summary>
    /// Wie die automatische Beschriftung bereits beschriftete Objekte behandelt.
    /// </summary>
    public class ConfigSettings
    {
        /// <summary>
        /// Gibt an, ob die bereits beschrifteten Klassen (über ihre gespeicherten Handles) erneut beschriftet werden.
        /// </summary>
        public bool BeschrifteBereitsBeschrifteteKlassen { get; set; }

        /// <summary>
        /// Gibt an, ob beim Aktualisieren die vorhandenen Beschriftungen gelöscht werden.
        /// </summary>
        public bool LöscheBeschriftung { get; set; }
    }
}
