using System;
using System.Globalization;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    /// <summary>
    /// Leistungsbeschreibung
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public class Za01 : Za
    {
        // von	Länge	Art	Bedeutung
        // 2	40	alph	Leistungsbeschreibungsbezeichnung
        // 42	8	num	Leistungsbeschreibungsdatum
        // 50	8	num	Datum für den Bedarf im Angebot
        // 58	5	num	Zeit für den Bedarf im Angebot
        // 63	8	num	Datum des Angebotsbeginns
        // 71	1	alph	Kennzeichnung Einheitspreise einfügen in Zeilenart 85
        // 72	1	alph	Kennzeichnung Ermittlung Material-, Gerätelohn 

        #region Constants

        private const int LvbezLength = 40;

        /// <summary>
        /// The date fills columns 42-49; Datang takes 50-57.
        /// </summary>
        private const int LvdatumLength = 8;

        private const int DatangLength = 8;

        /// <summary>
        /// Datuhr spans columns 58-62, between the two 8-column dates.
        /// </summary>
        private const int DatuhrLength = 5;

        private const int DatzusLength = 8;

        /// <summary>
        /// Kzpreis and Kzlohn take decimals but keep only one character, e.g. 1.5 is written as
        /// "1". Column 73 stays blank.
        /// </summary>
        private const int KzpreisLength = 1;

        private const int KzlohnLength = 1;

        #endregion

        /// <summary>
        /// Only the type, title and date are set here; the remaining fields come from the setters.
        /// </summary>
        public Za01(string lvbez, string lvdatum, string satznummer) : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "01", 0, 2);
            // The title fills columns 2-41. A title over 40 characters keeps 37 plus "...". An
            // empty title leaves the columns blank.
            Line = Line.Replace(Filler(LvbezLength), GetElementText(lvbez, LvbezLength).PadRight(LvbezLength, ' '), 2, LvbezLength);
            Line = Line.Replace(Filler(LvdatumLength), GetElementText(lvdatum, LvdatumLength).PadRight(LvdatumLength, ' '), 42, LvdatumLength);
            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }

        // 50	Datum für den Bedarf im Angebot	8	8	num
        public string Datang { set { Line = Line.Replace(Filler(DatangLength), GetElementText(value, DatangLength).PadRight(DatangLength, ' '), 50, DatangLength); } }

        // 58	Zeit für den Bedarf im Angebot	5	5	num
        public string Datuhr { set { Line = Line.Replace(Filler(DatuhrLength), GetElementText(value, DatuhrLength).PadRight(DatuhrLength, ' '), 58, DatuhrLength); } }

        // 63	Datum des Angebotsbeginns	8	8	num
        public string Datzus { set { Line = Line.Replace(Filler(DatzusLength), GetElementText(value, DatzusLength).PadRight(DatzusLength, ' '), 63, DatzusLength); } }


        // 71	Kennzeichnung Einheitspreise einfügen in Zeilenart 85	1	1	alph
        public decimal Kzpreis { set { Line = Line.Replace(Filler(KzpreisLength), GetElementText(value.ToString(CultureInfo.InvariantCulture), KzpreisLength).PadRight(KzpreisLength, ' '), 71, KzpreisLength); } }

        // 72	Kennzeichnung Ermittlung Material-, Gerätelohn	1	1	alph
        public decimal Kzlohn { set { Line = Line.Replace(Filler(KzlohnLength), GetElementText(value.ToString(CultureInfo.InvariantCulture), KzlohnLength).PadRight(KzlohnLength, ' '), 72, KzlohnLength); } }
    }
}
