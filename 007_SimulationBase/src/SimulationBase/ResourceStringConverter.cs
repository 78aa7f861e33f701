namespace Talrovel.SimulationBase
{
    /// <summary>
    /// Konvertiert Strings und formatiert Sonderzeichen.
    /// </summary>
    internal class ResourceStringConverter
    {
        /// <summary>
        /// Ersetzt Sonderzeichen par anderen String.
        /// </summary>
        /// <param name="rstr">Zeichenfolge in der nach Sonderzeichen gesucht werden soll.</param>
        /// <returns>Gibt eine Zeichnfolge mit den Umgewandelten Elementen zurück.</returns>
        public static string Convert(string rstr)
        {
            // Turns the literal two-character sequences \t and \n from resource text into tab and
            // newline. rstr must not be null.
            return rstr.Replace("\\t", "\t").Replace("\\n", "\n");
        }
    }
}
