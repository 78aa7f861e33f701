using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.ViewModels
{
    ///<summary>
    ///Was die Übernahme von Talrovel-Zeichnungen (DBK) von der Haustechnik der Zeichnung braucht: ihren Maßstab, ihre
    ///Layer, das Datenverzeichnis und die Namen der Layer.
    ///</summary>
    public partial class HaustechnikToolbarViewModel
    {
        #region Talrovel drawings

        ///<summary>
        ///Die Art der Talrovel-Zeichnungen mit Verfahrenssymbolen des Typs 1 (ihre "AbstractType").
        ///</summary>
        public const string Verfahrenssymboletyp1_DawingType = "Verfahrenssymboletyp1";

        ///<summary>
        ///Der Studio-Layer der allgemeinen Symbole des Bauwerks.
        ///</summary>
        public const string idCadLayerBauwerkAllgemeinSymbole = "idCadLayerBauwerkAllgemeinSymbole";

        ///<summary>
        ///Der Studio-Layer der Grundlagestruktur (Fremdblöcke) des Bauwerks.
        ///</summary>
        public const string idCadLayerBauwerkAllgemeinGrundlagestruktur = "idCadLayerBauwerkAllgemeinGrundlagestruktur";

        ///<summary>
        ///Der Schlüssel, unter dem eine Blockreferenz den Maßstab (Nenner) ihrer Zeichnungsebene trägt.
        ///</summary>
        public const string BlockZeichnungsebene = "ZEICHNUNGSEBENE";

        private const string TalrovelLayerPrefix = "idLayerDBK";
        private const string StudioLayerPrefix = "idCadLayer";

        ///<summary>
        ///Die Art der Zeichnung unter den Zeichnungen mit Verfahrenssymbolen.
        ///</summary>
        public string VerfahrenssymboleDrawingSubType1 { get; set; }

        ///<summary>
        ///Das Datenverzeichnis der Haustechnik (Symbollisten, Layerzuordnungen): "Daten" neben der Anwendung.
        ///</summary>
        public string DatenOrdner { get; set; } = Path.Combine(Path.GetDirectoryName(typeof(HaustechnikToolbarViewModel).Assembly.Location), "Daten");

        ///<summary>
        ///Der Maßstab der Zeichnung: Zähler und Nenner (1:100 ist 1 zu 100).
        ///</summary>
        public int DrawingScaleNumerator { get; set; } = 1;

        public int DrawingScaleDenominator { get; set; } = 1;

        ///<summary>
        ///Meter je Zeichnungseinheit (0.001: Millimeter).
        ///</summary>
        public double DrawingSurveyingUnit { get; set; } = 0.001;

        ///<summary>
        ///Die Layer der Zeichnung (keine, solange ihr keine Zeichnung zugeordnet ist).
        ///</summary>
        public IEnumerable<CadLayer> Layer
        {
            get { return _CadDocument == null ? Enumerable.Empty<CadLayer>() : _CadDocument.Layers; }
        }

        ///<summary>
        ///Der Name des Layers in einer Talrovel-Zeichnung (Bezeichnung 1): die Id, mit dem Zusatz nach "_", wo einer
        ///angegeben ist.
        ///</summary>
        public static string Aai1LayerBezeichnung(string layerId, string zusatz)
        {
            return string.IsNullOrEmpty(zusatz) ? layerId : layerId + "_" + zusatz;
        }

        ///<summary>
        ///Die Id des Studio-Layers zu einem Layer (Bezeichnung 2): aus "idLayerDBK..." der Talrovel-Zeichnung wird
        ///"idCadLayer..."; Layer, deren Figuren nach dem Stift getrennt werden (<paramref name="nachStift"/>), erhalten
        ///den Stift (<paramref name="subId"/>) nach "_".
        ///</summary>
        public static string Aai2LayerBezeichnung(string layerId, bool nachStift, double subId)
        {
            string id = layerId.StartsWith(TalrovelLayerPrefix) ? StudioLayerPrefix + layerId.Substring(TalrovelLayerPrefix.Length) : layerId;
            return nachStift ? id + "_" + subId.ToString(CultureInfo.InvariantCulture) : id;
        }

        #endregion
    }
}
