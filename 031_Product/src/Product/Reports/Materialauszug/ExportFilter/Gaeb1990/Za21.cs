/*
 * Builds the 21 record that opens each position. The constructor writes the type code, the
 * position number in nine columns from index 2, three one-character flags at 11, 12 and 13, and
 * the Satznummer at 74. Write-only setters fill quantity, unit and the remaining fields at fixed
 * indexes. As in the other record types, a write replaces a range only while it is still all
 * spaces, so each field keeps its first non-blank value.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    /// <summary>
    /// Ausschreibungstext
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public class Za21 : Za
    {
        #region Constants

        /// <summary>
        /// Nine columns, 2–10; the exporter's four-digit number such as "0001" is padded with five
        /// spaces.
        /// </summary>
        private const int OzLength = 9;

        private const int Posart1Length = 1;

        private const int Posart2Length = 1;

        private const int PostypLength = 1;

        /// <summary>
        /// Zz covers columns 14–17, just before the one-character flags at 18 to 22.
        /// </summary>
        private const int ZzLength = 4;

        private const int EpaufglLength = 1;

        private const int ZuschlagLength = 1;

        private const int WievorLength = 1;

        private const int KzfrmengLength = 1;

        private const int MengeminLength = 1;

        /// <summary>
        /// Eleven columns, 23–33. "12.50" is padded with six spaces, and a text over eleven
        /// characters loses its trailing characters with no ellipsis.
        /// </summary>
        private const int MengeLength = 11;

        /// <summary>
        /// Four columns, 34–37; a five-letter unit such as "Stück" becomes "Stüc".
        /// </summary>
        private const int EinheitLength = 4;

        private const int NachtrkzLength = 3;

        /// <summary>
        /// In this record Ta and Tb sit at indexes 41 and 42, not at Za20's index 14.
        /// </summary>
        private const int TaLength = 1;

        private const int TbLength = 1;

        private const int TextsystLength = 1;

        /// <summary>
        /// Seventeen columns, 44–60, directly followed by Posstat at 61 and Kzbelo at 62.
        /// </summary>
        private const int StlnrLength = 17;

        private const int PosstatLength = 1;

        private const int KzbeloLength = 1;

        #endregion

        /// <summary>
        /// The exporter passes "N" for all three flags, and each must be exactly one character.
        /// </summary>
        public Za21(string oz, string posart1, string posart2, string postyp, string satznummer)
            : base(satznummer)
        {
            Line = Line.Replace(Filler(2), "21", 0, 2);
            Line = Line.Replace(Filler(OzLength), GetElementText(oz, OzLength).PadRight(OzLength, ' '), 2, OzLength);
            // MengeLength equals 11, so posart1 lands at index 11. Unlike the other flags it is
            // not padded, so it must be one non-empty character to keep the line at 80.
            Line = Line.Replace(Filler(Posart1Length), GetElementText(posart1, Posart1Length), MengeLength, 1);
            Line = Line.Replace(Filler(Posart2Length), GetElementText(posart2, Posart2Length).PadRight(Posart2Length, ' '), 12, Posart2Length);
            Line = Line.Replace(Filler(PostypLength), GetElementText(postyp, PostypLength).PadRight(PostypLength, ' '), 13, PostypLength);
            Line = Line.Replace(Filler(6), GetElementText(Satznummer, 6).PadRight(6, ' '), 74, 6);
        }

        //14	Zz	4	4	alph
        public string Zz { set { Line = Line.Replace(Filler(ZzLength), GetElementText(value, ZzLength).PadRight(ZzLength, ' '), 14, ZzLength); } }

        //18	Einheitspreisaufgliederung	1	1	alph
        public string Epaufgl { set { Line = Line.Replace(Filler(EpaufglLength), GetElementText(value, EpaufglLength).PadRight(EpaufglLength, ' '), 18, EpaufglLength); } }

        //19	Ändern im Zuschlag (bei Einheitspreisen)	1	1	alph
        public string Zuschlag { set { Line = Line.Replace(Filler(ZuschlagLength), GetElementText(value, ZuschlagLength).PadRight(ZuschlagLength, ' '), 19, ZuschlagLength); } }

        //20	Einfügen im Nachtrag	1	1	alph
        public string Wievor { set { Line = Line.Replace(Filler(WievorLength), GetElementText(value, WievorLength).PadRight(WievorLength, ' '), 20, WievorLength); } }

        //21	Änderung Mindest- Bedarfsmenge	1	1	alph
        public string Kzfrmeng { set { Line = Line.Replace(Filler(KzfrmengLength), GetElementText(value, KzfrmengLength).PadRight(KzfrmengLength, ' '), 21, KzfrmengLength); } }

        //22	Mindest- bzw. Minimalmengenabmachung	1	1	alph
        public string Mengemin { set { Line = Line.Replace(Filler(MengeminLength), GetElementText(value, MengeminLength).PadRight(MengeminLength, ' '), 22, MengeminLength); } }

        //23	Ausschreibungsmenge, Bedarfsmenge	11	11	num
        public string Menge { set { Line = Line.Replace(Filler(MengeLength), GetElementText(value, MengeLength).PadRight(MengeLength, ' '), 23, MengeLength); } }

        //34	Zu verwendende Mengeneinheit	4	4	num
        public string Einheit { set { Line = Line.Replace(Filler(EinheitLength), GetElementText(value, EinheitLength).PadRight(EinheitLength, ' '), 34, EinheitLength); } }

        //38	Zugesandte Nachträge	3	3	alph
        public string Nachtrkz { set { Line = Line.Replace(Filler(NachtrkzLength), GetElementText(value, NachtrkzLength).PadRight(NachtrkzLength, ' '), 38, NachtrkzLength); } }


        //41	Teilleistungsschlüssel nach TLSV	1	1	alph
        public string Ta { set { Line = Line.Replace(Filler(TaLength), GetElementText(value, TaLength).PadRight(TaLength, ' '), 41, TaLength); } }

        //42	Teilleistungsbezug nach TLSV	1	1	alph
        public string Tb { set { Line = Line.Replace(Filler(TbLength), GetElementText(value, TbLength).PadRight(TbLength, ' '), 42, TbLength); } }


        //43	Textsystemkennung	1	1	alph
        public string Textsyst { set { Line = Line.Replace(Filler(TextsystLength), GetElementText(value, TextsystLength).PadRight(TextsystLength, ' '), 43, TextsystLength); } }

        //44	Leistungsbeschreibungsstichwort	17	17	num
        public string Stlnr { set { Line = Line.Replace(Filler(StlnrLength), GetElementText(value, StlnrLength).PadRight(StlnrLength, ' '), 44, StlnrLength); } }

        //61	Positionsstatus	1	1	alph	K = gekürzt (nach Submission)
        public string Posstat { set { Line = Line.Replace(Filler(PosstatLength), GetElementText(value, PosstatLength).PadRight(PosstatLength, ' '), 61, PosstatLength); } }

        //62	Kennzeichen für belohnte Kette	1	1	alph
        public string Kzbelo { set { Line = Line.Replace(Filler(KzbeloLength), GetElementText(value, KzbeloLength).PadRight(KzbeloLength, ' '), 62, KzbeloLength); } }
    }
}
