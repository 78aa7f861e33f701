/*
 * Builds a 20 record; only the type code and Satznummer are set in the constructor. Ta, Textsyst
 * and Stlnr are write-only setters for indexes 14, 18 and 19, each filling its range only while it
 * is still blank.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    // ReSharper disable once InconsistentNaming
    public class Za20 : Za
    {

        #region Constants

        private const int TaLength = 1;

        private const int TextsystLength = 1;

        /// <summary>
        /// Seventeen columns, 19–35. Because the field is under 21 wide, longer values are cut
        /// without an ellipsis.
        /// </summary>
        private const int StlnrLength = 17;
        #endregion

        public Za20(string satznummer)
            : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "20", 0, 2);
            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }

        //14	Teilleistungskz	1	1	alph
        public string Ta { set { Line = Line.Replace(Filler(TaLength), GetElementText(value, TaLength).PadRight(TaLength, ' '), 14, TaLength); } }

        //18	Textsystemkz	1	1	alph
        public string Textsyst { set { Line = Line.Replace(Filler(TextsystLength), GetElementText(value, TextsystLength).PadRight(TextsystLength, ' '), 18, TextsystLength); } }

        //19	Leistungsbeschreibungsstichwort	17	17	num
        public string Stlnr { set { Line = Line.Replace(Filler(StlnrLength), GetElementText(value, StlnrLength).PadRight(StlnrLength, ' '), 19, StlnrLength); } }
    }
}
