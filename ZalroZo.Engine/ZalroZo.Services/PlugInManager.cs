namespace ZalroZo.Services
{
    /// <summary>
    /// Die Plugins, die dem Studio Dokumente liefern (z.B. ein CAD-Anbieter mit seinen Zeichnungen).
    /// </summary>
    public static class PlugInManager
    {
        private static readonly DocumentProviderManager _docProvider = new DocumentProviderManager();

        /// <summary>
        /// Der Dokumentanbieter mit dem Dokument, das gerade bearbeitet wird.
        /// </summary>
        public static DocumentProviderManager DocProvider
        {
            get { return _docProvider; }
        }
    }
}
