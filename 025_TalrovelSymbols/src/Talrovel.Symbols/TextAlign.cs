using System.Runtime.InteropServices;

namespace Talrovel.Symbols
{
    /// <summary>
    /// Definiert die Textausrichtung für das TextBox Element
    /// </summary>
    [ComVisible(false)]
    public enum TextAlign
    {
        /// <summary>
        /// Parsed case-insensitively from the "align" attribute of a textbox element.
        /// </summary>
        Left = 0,
        Center = 1,
        Right = 2
    }
}
