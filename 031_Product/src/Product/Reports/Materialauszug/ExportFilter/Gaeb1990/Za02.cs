/*
 * Builds the 02 record: code "02" at columns 0–1, the Projektbezeichnung in 60 columns from index
 * 2, and the Satznummer at 74–79.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    // ReSharper disable once InconsistentNaming
    public class Za02 : Za
    {
        #region Constants

        /// <summary>
        /// A 64-character name is cut to 57 characters plus "..."; columns 62–73 stay blank.
        /// </summary>
        private const int ProbezLength = 60;
        #endregion

        public Za02(string probez, string satznummer)
            : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "02", 0, 2);

            // Baumaßnahme (Projektbezeichnung)
            Line = Line.Replace(Filler(ProbezLength), GetElementText(probez, ProbezLength).PadRight(ProbezLength, ' '), 2, ProbezLength);

            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }
    }
}
