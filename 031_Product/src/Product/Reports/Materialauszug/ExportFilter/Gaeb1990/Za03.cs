/*
 * Builds the 03 record in the same layout as 02: code "03", a 60-column text from index 2, and the
 * Satznummer at 74. The exporter passes an empty text, so columns 2–61 stay blank.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    // ReSharper disable once InconsistentNaming
    public class Za03 : Za
    {
        #region Constants

        private const int AgbezLength = 60;
        #endregion

        public Za03(string agbez, string satznummer)
            : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "03", 0, 2);

            Line = Line.Replace(Filler(AgbezLength), GetElementText(agbez, AgbezLength).PadRight(AgbezLength, ' '), 2, AgbezLength);
            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }
    }
}
