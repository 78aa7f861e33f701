/*
 * Builds the 08 record from a short and a long currency text. The short text fills six columns
 * from index 2, the long text fills fifty columns from index 8, and the Satznummer fills the last
 * six columns.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten 
{
    // ReSharper disable once InconsistentNaming
    public class Za08 : Za
    {
        #region Constants

        private const int WaekuLength = 6;

        /// <summary>
        /// Columns 8–57; a 55-character text is cut to 47 characters plus "...".
        /// </summary>
        private const int WaebezLength = 50;
        #endregion

        public Za08(string waeku, string waebez, string satznummer)
            : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "08", 0, 2);

            Line = Line.Replace(Filler(WaekuLength), GetElementText(waeku, WaekuLength).PadRight(WaekuLength, ' '), 2, WaekuLength);
            Line = Line.Replace(Filler(WaebezLength), GetElementText(waebez, WaebezLength).PadRight(WaebezLength, ' '), 8, WaebezLength);

            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }
    }
}
