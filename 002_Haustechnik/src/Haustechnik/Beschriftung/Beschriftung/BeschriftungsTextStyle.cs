/*
 * Pairs a text style id with the font name and height, which the constructor copies once from the
 * matching standard style.
 */
using ZalroZo.Haustechnik.Beschriftung.Daten;

namespace ZalroZo.Haustechnik.Beschriftung
{
    internal partial class TextStyle
    {
        private string _TextStyleId;

        public string TextStyleId
        {
            get { return _TextStyleId; }
            set { _TextStyleId = value; }
        }

        public string FontName { get; }

        public double FontSize { get; }

        public TextStyle(string textStyleId)
        {
            this.TextStyleId = textStyleId;
            // An id missing from the standard list returns null here, and the next line then
            // throws.
            var cadTextStyle = BeschriftungsTextStyles.GetTextStyle(textStyleId);
            this.FontName = cadTextStyle.FontName;
            this.FontSize = cadTextStyle.Height;
        }
    }
}
