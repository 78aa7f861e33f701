using System.Windows.Media;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Wandelt Farben der Zeichnung in Farben und Pinsel der Oberfläche (WPF).
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Die Farbe als WPF-Farbe (deckend; ByLayer und ByBlock als Schwarz).
        /// </summary>
        public static Color WindowsColorFromCadColor(CadColor color)
        {
            return color == null ? Colors.Black : Color.FromRgb(color.R, color.G, color.B);
        }

        /// <summary>
        /// Ein einfarbiger Pinsel in der Farbe.
        /// </summary>
        public static SolidColorBrush WindowsBrushFromCadColor(CadColor color)
        {
            return new SolidColorBrush(WindowsColorFromCadColor(color));
        }
    }
}
