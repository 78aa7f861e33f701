using mivalio.Studio.Röhren.Enums;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Wofür eine Beschriftungsvorlage gedacht ist: nur für Knoten, und für welches Netzteil (Heizung, Sanitär, Luft).
    /// </summary>
    public class TrefferKriterium
    {
        public bool OnlyNode { get; set; }

        public mivalioNetzTeil NodeTyp { get; set; }
    }
}
