/*
 * Builds the 00 header record. The constructor writes type code "00" at 0–1, the exchange phase at
 * 10–11, the K or L flag at 12, the nine-character mask at 62–70, the version at 71–72 and the
 * Satznummer at 74–79. Write-only properties add the remaining fields. Every write calls
 * StringBuilder.Replace with a run of spaces as search text, limited to the field's range. A value
 * therefore lands only while that range is still blank, and a later value cannot overwrite an
 * earlier non-blank one.
 */
using System;
using System.Globalization;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    /// <summary>
    /// Vorsatz/Nachsatz (Textträger)
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public class Za00 : Za
    {
        // 10	Datenaustauschphase	'81'/  2	JJ
        // 12	Kurzlangkennzeichen 1 JJ (K=Kurztext/L=Langtext)
        // 13	Vergabeartgaeb 15 JJ 
        // 36	Bieterart der Vergabe 3 JJ 

        #region Constants

        private const int KurzlangLength = 1;

        /// <summary>
        /// Widths of the fields in the column table above; GetElementText cuts each value to its
        /// width.
        /// </summary>
        private const int VergagLength = 15;

        private const int DvnragLength = 8;

        private const int BieteragLength = 3;

        private const int VerganLength = 15;

        private const int DvnranLength = 8;

        private const int OzmaskeLength = 9;

        private const int VersdtaLength = 2;

        private const int LoskzLength = 1;

        #endregion

        public Za00(string dp, KurzLang kurzLang, string ozmaske, string versdta, string satznummer)
            : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "00", 0, 2);
            // The exporter passes "81" here, which fills both columns exactly.
            Line = Line.Replace(Filler(2), GetElementText(dp, 2).PadRight(2, ' '), 10, 2);
            // Enum ToString gives the member name, K or L, which is exactly one character.
            Line = Line.Replace(Filler(KurzlangLength), GetElementText(kurzLang.ToString(), KurzlangLength), 12, 1);
            // The exporter's mask "PPPP00000" is exactly nine characters, so it is neither padded
            // nor cut.
            Line = Line.Replace(Filler(OzmaskeLength), GetElementText(ozmaske, OzmaskeLength).PadRight(OzmaskeLength, ' '), 62, OzmaskeLength);
            Line = Line.Replace(Filler(VersdtaLength), GetElementText(versdta, VersdtaLength).PadRight(VersdtaLength, ' '), 71, VersdtaLength);
            
            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }

        // 13	Vergabeartgaeb 15	15	ALP
        public string Vergag { set { Line = Line.Replace(Filler(VergagLength), GetElementText(value, VergagLength).PadRight(VergagLength, ' '), 13, VergagLength); } }

        // 28	DVNr des Auftragnehmers	8	8	ALP	nur bei Gesamtvergabe
        public string Dvnrag { set { Line = Line.Replace(Filler(DvnragLength), GetElementText(value, DvnragLength).PadRight(DvnragLength, ' '), 28, DvnragLength); } }

        // 36	Bieterart der Verg.	3	3	ALP	nur bei Gesamtvergabe
        public string Bieterag { set { Line = Line.Replace(Filler(BieteragLength), GetElementText(value, BieteragLength).PadRight(BieteragLength, ' '), 36, BieteragLength); } }
        

        // 39	Vergabeartlos	15	15		nur EP
        public string Vergan { set { Line = Line.Replace(Filler(VerganLength), GetElementText(value, VerganLength).PadRight(VerganLength, ' '), 39, VerganLength); } }

        // 54	DVNr des AN	8	8	num
        public string Dvnran { set { Line = Line.Replace(Filler(DvnranLength), GetElementText(value, DvnranLength).PadRight(DvnranLength, ' '), 54, DvnranLength); } }

        // 73	Loskz	'N'/'L'	1	ALP
        public char Loskz { set { Line = Line.Replace(Filler(LoskzLength), GetElementText(value.ToString(CultureInfo.InvariantCulture), LoskzLength).PadRight(1, ' '), 73, LoskzLength); } }
    }

}
