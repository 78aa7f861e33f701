namespace ZalroZo.UI.WPF
{
    /// <summary>
    /// Die Namen der festen Fenster (Panes) der Oberfläche.
    /// </summary>
    internal static class UIIDs
    {
        /// <summary>
        /// Das Dokumentfenster des Projekts.
        /// </summary>
        public const string ProjectPaneId = "doc_project";

        /// <summary>
        /// Das Dokumentfenster des Textes (Word).
        /// </summary>
        public const string WordPaneId = "doc_word";
    }
}
