namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Eine Version einer CAD-Anwendung, die ein CAD-Provider bedient: wie sie heißt, wo sie registriert ist, welche
    /// ARX-Datei sie lädt, und wie sie gestartet wird.
    /// </summary>
    public abstract class CadVersion
    {
        public string PluginName { get; protected set; }

        public string PluginDescription { get; protected set; }

        /// <summary>
        /// Der Name der Bildressource des Providers.
        /// </summary>
        public string PluginImage { get; protected set; }

        public string DisplayName { get; protected set; }

        public string Name { get; protected set; }

        public double VersionNr { get; protected set; }

        public string RegistryKey { get; protected set; }

        public string AppProgID { get; protected set; }

        public string ArxFile { get; protected set; }

        public string ImageName { get; protected set; }

        public string RegistryPath { get; protected set; }

        /// <summary>
        /// Gibt an, ob die CAD-Anwendung auf dem Rechner installiert ist.
        /// </summary>
        public abstract bool IsInstalled();

        public abstract ICadApplication CreateAndStartApplication();
    }
}
