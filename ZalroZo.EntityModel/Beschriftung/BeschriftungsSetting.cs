using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Die Einstellungen einer Beschriftung: ihr Text (mit Platzhaltern für die Daten des Objekts, z.B. "DN #DN"), ihre
    /// Art, Schrift, Farben und Ausrichtung.
    /// </summary>
    public class BeschriftungsSetting
    {
        /// <summary>
        /// Das Feld der Daten eines linearen Objekts mit seiner besonderen Beschreibung.
        /// </summary>
        public const string SpezielleBeschreibungsArt = "SpezielleBeschreibungsArt";

        /// <summary>
        /// Das Feld der Daten eines linearen Objekts mit seiner allgemeinen Beschreibung.
        /// </summary>
        public const string AllgemeineBeschreibungsArt = "AllgemeineBeschreibungsArt";

        public BeschriftungsSetting(string beschriftungsText, BeschriftungsArt art, bool kursiv, bool fett,
            BeschriftungsTextzeileSetting titelFormat, BeschriftungsTextzeilenOrientation beschriftungsTextOrientation, bool isTextOnFile)
        {
            BeschriftungsText = beschriftungsText;
            Art = art;
            Italic = kursiv;
            Bold = fett;
            TitelFormat = titelFormat;
            BeschriftungsTextOrientation = beschriftungsTextOrientation;
            IsTextOnFile = isTextOnFile;
        }

        /// <summary>
        /// Die Einstellungen der vorhandenen Beschriftung eines Objekts.
        /// </summary>
        public BeschriftungsSetting(CadEntity beschriftungsEntity, IBeschriftbareEntity zuBeschriftendeEntity)
        {
            ZuBeschriftendeEntity = zuBeschriftendeEntity;
            var beschriftung = beschriftungsEntity as IBeschriftungsEntity;
            if (beschriftung != null)
            {
                BeschriftungsText = beschriftung.BeschriftungsText;
                Art = beschriftung.Art;
                Italic = beschriftung.KursivDarstellen;
                Bold = beschriftung.FettDarstellen;
                TitelFormat = beschriftung.TitelFormat;
                BeschriftungsTextOrientation = beschriftung.BeschriftungsTextOrientation;
            }
        }

        /// <summary>
        /// Die Einstellungen einer Beschriftung nach der Signatur einer Vorlage: ihr Text (ohne Signatur leer).
        /// </summary>
        public BeschriftungsSetting(string signatur, IBeschriftbareEntity zuBeschriftendeEntity)
        {
            Signatur = signatur;
            BeschriftungsText = signatur ?? string.Empty;
            ZuBeschriftendeEntity = zuBeschriftendeEntity;
        }

        /// <summary>
        /// Das Objekt, das beschriftet wird.
        /// </summary>
        public IBeschriftbareEntity ZuBeschriftendeEntity { get; private set; }

        /// <summary>
        /// Der Text der Beschriftung, je Zeile, mit Platzhaltern "#Merkmal" für die Daten des Objekts.
        /// </summary>
        public string BeschriftungsText { get; set; }

        public BeschriftungsArt Art { get; set; }

        public bool? Italic { get; set; }

        public bool? Bold { get; set; }

        public bool ItalicOrDefault
        {
            get { return Italic ?? false; }
        }

        public bool BoldOrDefault
        {
            get { return Bold ?? false; }
        }

        public BeschriftungsTextzeileSetting? TitelFormat { get; set; }

        public BeschriftungsTextzeilenOrientation BeschriftungsTextOrientation { get; set; }

        /// <summary>
        /// Gibt an, ob der Text fest (waagerecht oder senkrecht nach seiner Art) und nicht nach der Fahne ausgerichtet wird.
        /// </summary>
        public bool IsTextOnFile { get; set; }

        public CadTextStyle TextStyle { get; set; }

        /// <summary>
        /// Die Felder der Daten des Objekts, die die Beschriftung zeigt.
        /// </summary>
        public string Felder { get; set; }

        public CadColor TextColor { get; set; }

        public CadColor BackgroundColor { get; set; }

        /// <summary>
        /// Die Signatur der Vorlage, nach der die Beschriftung erzeugt wurde.
        /// </summary>
        public string Signatur { get; set; }

        /// <summary>
        /// Übernimmt die Einstellungen, die das Objekt für seine Beschriftung hat. Die Objekte hier führen keine eigenen.
        /// </summary>
        public void LoadBeschriftungEinstellungen()
        {
        }
    }
}
