/*
 * Builds the closing 99 record. The constructor writes the code, the position count in columns
 * 69–73 and the Satznummer in 74–79. The write-only properties place totals, tax rate, discounts
 * and payment terms in ranges that abut one another from index 2 up to 68: 2–13, 14–20, 21–24,
 * 25–36, 37, 38–49, 50, 51–62, 63–66 and 67–68. Each range is written only while it is still
 * blank.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    // ReSharper disable once InconsistentNaming
    public class Za99 : Za
    {
        #region Constants

        /// <summary>
        /// Twelve columns is under 21, so an over-long sum loses its trailing digits with no
        /// ellipsis: "1234567890123" becomes "123456789012".
        /// </summary>
        private const int LvsummeLength = 12;
        private const int AufabfakLength = 7;
        private const int UstLength = 4;
        private const int AngebotsLength = 12;
        private const int AufabdmmLength = 1;
        private const int AufabdmLength = 12;
        private const int PauschmiLength = 1;
        private const int PauschLength = 12;
        private const int SkontoLength = 4;
        private const int ZafristLength = 2;
        /// <summary>
        /// Five columns, 69–73, holding the count that the constructor writes with a literal width
        /// of 5.
        /// </summary>
        private const int AnzteilLength = 5;

        #endregion

        /// <summary>
        /// The exporter formats the count as "00000", so 12 positions give "00012", which fills the
        /// field exactly.
        /// </summary>
        public Za99(string anzteil, string satznummer)
            : base(satznummer)
        {            
            Line = Line.Replace(Filler(2), "99", 0, 2);            
            // A count above 99999 gives six digits and is cut to its first five, so 123456 becomes
            // "12345".
            Line = Line.Replace(Filler(5), GetElementText(anzteil, 5).PadRight(5, ' '), 69, 5);
            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }

        //2	Auftragssumme	12	12	num
        public string Lvsumme
        {
            set { Line = Line.Replace(Filler(LvsummeLength), GetElementText(value, LvsummeLength).PadRight(LvsummeLength, ' '), 2, LvsummeLength); }
        }

        //14	Auftragssumme AUB/Fak	7	7	num
        public string Aufabfak
        {
            set { Line = Line.Replace(Filler(AufabfakLength), GetElementText(value, AufabfakLength).PadRight(AufabfakLength, ' '), 14, AufabfakLength); }
        }

        //21	Ust-Satz	4	4	num
        public string Ust
        {
            set { Line = Line.Replace(Filler(UstLength), GetElementText(value, UstLength).PadRight(UstLength, ' '), 21, UstLength); }
        }

        //25	Angebotssumme	12	12	num
        public string Angebots
        {
            set { Line = Line.Replace(Filler(AngebotsLength), GetElementText(value, AngebotsLength).PadRight(AngebotsLength, ' '), 25, AngebotsLength); }
        }

        //37	Zusammenfassungsndung (nach Angebotsabgabe, %)	1	1	alph
        public string Aufabdmm
        {
            set { Line = Line.Replace(Filler(AufabdmmLength), GetElementText(value, AufabdmmLength).PadRight(AufabdmmLength, ' '), 37, AufabdmmLength); }
        }

        //38	Zusammenfassungsndung (nach Angebotsabgabe, Festbetrag)	12	12	num
        public string Aufabdm
        {
            set { Line = Line.Replace(Filler(AufabdmLength), GetElementText(value, AufabdmLength).PadRight(AufabdmLength, ' '), 38, AufabdmLength); }
        }

        //50	pausch. Mwst.	1	1	alph
        public string Pauschmi
        {
            set { Line = Line.Replace(Filler(PauschmiLength), GetElementText(value, PauschmiLength).PadRight(PauschmiLength, ' '), 50, PauschmiLength); }
        }

        //51	pausch. Mwst.	12	12	num
        public string Pausch
        {
            set { Line = Line.Replace(Filler(PauschLength), GetElementText(value, PauschLength).PadRight(PauschLength, ' '), 51, PauschLength); }
        }

        //63	Skontosatz	4	4	num
        public string Skonto
        {
            set { Line = Line.Replace(Filler(SkontoLength), GetElementText(value, SkontoLength).PadRight(SkontoLength, ' '), 63, SkontoLength); }
        }

        //67	Zahlungsfrist	2	2	num
        public string Zafrist
        {
            set { Line = Line.Replace(Filler(ZafristLength), GetElementText(value, ZafristLength).PadRight(ZafristLength, ' '), 67, ZafristLength); }
        }
    }
}
