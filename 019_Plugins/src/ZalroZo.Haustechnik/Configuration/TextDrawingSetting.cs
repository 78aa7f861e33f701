using System.Runtime.Serialization;

namespace ZalroZo.Haustechnik.Configuration
{
    /// <summary>
    /// Die Einstellungen der Texte, die das Studio in die Zeichnung schreibt (z.B. in die Legende), aus den
    /// Anwendungsdaten des Benutzers.
    /// </summary>
    [DataContract]
    public class TextDrawingSetting
    {
        public TextDrawingSetting()
        {
            TextHöhe = 2.5;
        }

        /// <summary>
        /// Die Höhe der Texte in Zeichnungseinheiten.
        /// </summary>
        [DataMember]
        public double TextHöhe { get; set; }
    }
}
