using mivalio.Studio.Röhren.Enums;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Wofür eine Beschriftungsvorlage gedacht ist: nur für Knoten (wie jede Vorlage, die nichts anderes sagt), und für
    /// welches Netzteil (Heizung, Sanitär, Luft).
    /// </summary>
    public class TrefferKriterium
    {
        /// <summary>
        /// Defaults to true, so a template counts as node-only unless set otherwise.
        /// </summary>
        public bool OnlyNode { get; set; } = true;

        public mivalioNetzTeil NodeTyp { get; set; }
    }
}
