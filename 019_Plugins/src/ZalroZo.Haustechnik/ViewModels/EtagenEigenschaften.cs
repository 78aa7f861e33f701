namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Die Eigenschaften einer Etage im Gebäudeeditor: ihr Name und die Nummer der Etage, der sie entspricht.
    /// </summary>
    public class EtagenEigenschaften
    {
        /// <summary>
        /// EtagenViewModel sets this to the floor's handle, not to a separate display name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Die Nummer der entsprechenden Etage (für die erste Etage der Bezug aller Höhen).
        /// </summary>
        public int? Korresp { get; set; }
    }
}
