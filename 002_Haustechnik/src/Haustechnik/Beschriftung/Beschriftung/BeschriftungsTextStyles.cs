/*
 * Fixed catalogue of twelve Arial text styles, built once in the static constructor and shared by
 * every instance. Enumeration walks that shared list, and GetTextStyle finds a style by exact
 * name.
 */
using System.Collections.Generic;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Beschriftung
{
    internal class BeschriftungsTextStyles : IEnumerable<CadTextStyle>
    {
        /// <summary>
        /// Each constant is both a style's name and its lookup key; GetTextStyle compares with ==,
        /// which is case-sensitive, so callers must pass the exact string.
        /// </summary>
        public const string Unreadable = "Schrifthöhe 0,60";
        public const string UltraSmall = "Schrifthöhe 0,80";
        public const string VerySmall = "Schrifthöhe 1,00";
        public const string Small = "Schrifthöhe 1,25";
        public const string Normal = "Schrifthöhe 1,75";
        public const string Medium = "Schrifthöhe 2,50";
        public const string Large = "Schrifthöhe 3,50";
        public const string ExtraLarge = "Schrifthöhe 5,00";
        public const string XXL = "Schrifthöhe 10,00";
        public const string XXXL = "Schrifthöhe 20,00";
        public const string XXXXL = "Schrifthöhe 50,00";
        public const string XXXXXL = "Schrifthöhe 100,00";

        private static readonly IEnumerable<CadTextStyle> _StandardTextStyles;

        static BeschriftungsTextStyles()
        {
            // The list runs from smallest to largest Height, and the same CadTextStyle objects go
            // to every caller, so a change to one is seen everywhere.
            _StandardTextStyles = new List<CadTextStyle>
                {
                    new CadTextStyle(Unreadable, "Arial") {Height = 0.06},
                    new CadTextStyle(UltraSmall, "Arial") {Height = 0.08},
                    new CadTextStyle(VerySmall, "Arial") {Height = 0.10},
                    new CadTextStyle(Small, "Arial") {Height = 0.125},
                    new CadTextStyle(Normal, "Arial") {Height = 0.175},
                    new CadTextStyle(Medium, "Arial") {Height = 0.25},
                    new CadTextStyle(Large, "Arial") {Height = 0.35},
                    new CadTextStyle(ExtraLarge, "Arial") {Height = 0.5},
                    new CadTextStyle(XXL, "Arial") {Height = 1},
                    new CadTextStyle(XXXL, "Arial") {Height = 2},
                    new CadTextStyle(XXXXL, "Arial") {Height = 5},
                    new CadTextStyle(XXXXXL, "Arial") {Height = 10}
                };
        }

        /// <summary>
        /// Linear search over the shared list: for example, Normal returns the style with Height
        /// 0.175, while an unknown or null id returns null.
        /// </summary>
        public static CadTextStyle GetTextStyle(string textStyleId)
        {
            var cadTextStyle = new BeschriftungsTextStyles().GetEnumerator();
            while(cadTextStyle.MoveNext())
            {
                var item = cadTextStyle.Current;
                if (item.TextStyleName == textStyleId)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Both enumerators expose the static list, so every instance yields the same twelve styles
        /// in the same order.
        /// </summary>
        public IEnumerator<CadTextStyle> GetEnumerator()
        {
            return _StandardTextStyles.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _StandardTextStyles.GetEnumerator();
        }
    }
}
