namespace ZalroZo.CadApi.DwgDocumentProvider
{
    /// <summary>
    /// Gibt der Ansicht einer Zeichnung den Tastaturfokus. Ohne Ansicht (hier: keine CAD-Oberfläche) geschieht nichts.
    /// </summary>
    public class WpfInteractor
    {
        /// <summary>
        /// Setzt den Fokus auf die Zeichenfläche.
        /// </summary>
        public virtual void StandardFocus()
        {
        }

        /// <summary>
        /// Stellt den Fokus wieder her, den die Zeichenfläche vor einem Dialog hatte.
        /// </summary>
        public virtual void RestoreFocus()
        {
        }
    }
}
