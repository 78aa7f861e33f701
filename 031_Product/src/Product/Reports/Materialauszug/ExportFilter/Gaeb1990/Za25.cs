/*
 * Builds a 25 record for one short-text line: code at 0–1, up to 70 characters from index 2, and
 * the Satznummer at 74. A longer line becomes 67 characters plus "..." rather than a continuation
 * record.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    // ReSharper disable once InconsistentNaming
    public class Za25 : Za
    {
        #region Constants

        private const int KurztextLength = 70;

        /// <summary>
        /// When set, Knr fills columns 72–73, between the text and the Satznummer.
        /// </summary>
        private const int KnrLength = 2;

        #endregion

        public Za25(string kurztext, string satznummer)
            : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "25", 0, 2);
            Line = Line.Replace(Filler(KurztextLength), GetElementText(kurztext, KurztextLength).PadRight(KurztextLength, ' '), 2, KurztextLength);


            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }

        //72	Kurztextfortsetzung	2	2	alph
        public string Knr { set { Line = Line.Replace(Filler(KnrLength), GetElementText(value, KnrLength).PadRight(KnrLength, ' '), 72, KnrLength); } }
    }
}
