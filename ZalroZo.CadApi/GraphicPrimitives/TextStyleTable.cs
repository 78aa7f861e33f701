using System;
using System.Collections.Generic;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Die Textstile einer Zeichnung unter ihrem Namen.
    /// </summary>
    public class TextStyleTable
    {
        private readonly Dictionary<string, CadTextStyle> _textStyles = new Dictionary<string, CadTextStyle>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Fügt den Textstil unter seinem Namen hinzu (ein gleichnamiger wird ersetzt).
        /// </summary>
        public void AddNewRecord(CadTextStyle textStyle)
        {
            _textStyles[textStyle.TextStyleName] = textStyle;
        }

        /// <summary>
        /// Der Textstil mit dem Namen.
        /// </summary>
        /// <exception cref="ArgumentException">Es gibt keinen Textstil mit dem Namen.</exception>
        public CadTextStyle GetTextStyle(string name)
        {
            CadTextStyle textStyle;
            if (!_textStyles.TryGetValue(name, out textStyle))
            {
                throw new ArgumentException(string.Format("Der Textstil '{0}' ist nicht vorhanden.", name), nameof(name));
            }
            return textStyle;
        }

        public void Remove(string name)
        {
            _textStyles.Remove(name);
        }
    }
}
