/*
 * Builds a 26 record for one long-text line: code at 0–1, up to 55 characters from index 5, and
 * the Satznummer at 74. Columns 2–3 and 4 are left for the optional Knr and Tekz setters.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    // ReSharper disable once InconsistentNaming
    public class Za26 : Za
    {
        #region Constants

        private const int KnrLength = 2;

        private const int TekzLength = 1;

        /// <summary>
        /// Columns 5–59; longer text is cut to 52 characters plus "...", and columns 60–73 stay
        /// blank.
        /// </summary>
        private const int LangtextLength = 55;

        #endregion

        public Za26(string langtext, string satznummer)
            : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "26", 0, 2);
            Line = Line.Replace(Filler(LangtextLength), GetElementText(langtext, LangtextLength).PadRight(LangtextLength, ' '), 5, LangtextLength);


            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }

        // 2	Knr	2	2 	num
        public string Knr { set { Line = Line.Replace(Filler(KnrLength), GetElementText(value, KnrLength).PadRight(KnrLength, ' '), 2, KnrLength); } }

        //4	Tabulatorkennzeichen	1	1	alph
        public string Tekz { set { Line = Line.Replace(Filler(TekzLength), GetElementText(value, TekzLength).PadRight(TekzLength, ' '), 4, TekzLength); } }
    }
}
