using System.Linq;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.EntityModel.Markierung;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Was eine Beschriftungsvorlage außer ihren Einstellungen je Bauteiltyp führt: ihren Namen, die Merkmale, die sie
    /// zeigt (mit ihrem Format), ihre Schrift, wofür sie gedacht ist, und ihre Rolle als Markierung eines Objekts.
    /// </summary>
    public partial class BeschriftungsVorlage : IMarking
    {
        /// <summary>
        /// Prefix that sets a template's marking name apart from other marking names; see
        /// GetVorlagenMarkingName.
        /// </summary>
        private const string VorlagenMarkingPrefix = "Beschriftungsvorlage:";

        /// <summary>
        /// One shared marking for all objects labelled with any template. Its name has no prefix,
        /// unlike the marking name of a single template.
        /// </summary>
        private static readonly IMarking _beschriftungsVorlageMarking = new VorlagenMarkierung("Beschriftungsvorlage");

        /// <summary>
        /// Der Name der Vorlage: ihr Anzeigename, sonst der Name ihrer Datei.
        /// </summary>
        public string Name
        {
            // DisplayName is set only by the path constructor and by CreateCopy. A template from
            // CreateNew therefore falls back to its file name, and one from
            // CreateBeschriftungsvorlage, with neither, gives null.
            get { return DisplayName ?? FileNameWithoutPath; }
        }

        /// <summary>
        /// Der Name, unter dem ein Objekt mit der Vorlage beschriftet wird.
        /// </summary>
        public string BeschriftungsName { get; set; }

        /// <summary>
        /// Die Vorlage, für die der Eintrag einer Auswahl steht: sie selbst.
        /// </summary>
        public BeschriftungsVorlage Vorlage
        {
            get { return this; }
        }

        /// <summary>
        /// Die Merkmale, die die Beschriftung zeigt, in ihrer Reihenfolge.
        /// </summary>
        public BeschriftungsVariable[] BeschriftungsVariable { get; set; }

        /// <summary>
        /// Das Format der Beschriftung: die Merkmale als "Tabelle.Feld", getrennt durch
        /// <see cref="BeschriftungsEditorVorlagenProvider.SEPARATOR"/>.
        /// </summary>
        public string FormatString { get; set; }

        /// <summary>
        /// Die Schriftart der Beschriftung.
        /// </summary>
        public string TextStyle { get; set; }

        /// <summary>
        /// Wofür die Vorlage gedacht ist.
        /// </summary>
        public TrefferKriterium TrefferKriterium { get; set; } = new TrefferKriterium();

        /// <summary>
        /// Gibt an, ob die Vorlage die vorgegebene ist.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Die Markierung, die ein Objekt als mit einer Vorlage beschriftet kennzeichnet.
        /// </summary>
        public static IMarking BeschriftungsVorlageMarking
        {
            get { return _beschriftungsVorlageMarking; }
        }

        /// <summary>
        /// Der Name, unter dem die Vorlage mit dem Namen als Markierung an einem Objekt hängt.
        /// </summary>
        public static string GetVorlagenMarkingName(string vorlagenName)
        {
            // Example: "Keller" gives "Beschriftungsvorlage:Keller". A null name gives just the
            // prefix.
            return VorlagenMarkingPrefix + vorlagenName;
        }

        /// <summary>
        /// The marking name follows Name, so changing the file or display name changes the marking
        /// name of this template.
        /// </summary>
        string IMarking.Name
        {
            get { return GetVorlagenMarkingName(Name); }
        }

        /// <summary>
        /// Der Text der Beschriftung des Objekts: die Werte seiner Merkmale (<see cref="BeschriftungsVariable"/>) in
        /// ihrer Reihenfolge, getrennt durch <see cref="BeschriftungsEditorVorlagenProvider.SEPARATOR"/>; in der Vorschau
        /// steht für ein Merkmal ohne Wert "?".
        /// </summary>
        public string GetValue(IBeschriftbareEntity zuBeschriftendeEntity, bool vorschau)
        {
            // A null variable list gives an empty text. Outside the preview a missing value
            // becomes an empty string, so the separators stay in place. Example: "DN100", no value
            // and "PVC" join to "DN100", "?", "PVC" in the preview and to "DN100", "", "PVC"
            // otherwise.
            var werte = (BeschriftungsVariable ?? new BeschriftungsVariable[0])
                .Select(variable => zuBeschriftendeEntity.GetValueString(variable.BeschriftungsFieldName) ?? (vorschau ? "?" : string.Empty));
            return string.Join(BeschriftungsEditorVorlagenProvider.SEPARATOR, werte.ToArray());
        }

        /// <summary>
        /// Liest die Daten der Vorlage aus ihrer Datei.
        /// </summary>
        internal void LoadDataSet()
        {
            var dataSet = new BeschriftungsVorlageDataSet();
            // DataSet is assigned only after reading succeeds, so a failed read leaves the
            // previous data in place.
            dataSet.ReadXml(this.FileName);
            this.DataSet = dataSet;
        }

        /// <summary>
        /// Eine Markierung unter ihrem Namen.
        /// </summary>
        private class VorlagenMarkierung : IMarking
        {
            public VorlagenMarkierung(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
        }
    }
}
