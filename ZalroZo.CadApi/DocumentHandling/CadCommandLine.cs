namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Befehlszeile einer CAD-Anwendung.
    /// </summary>
    public abstract class CadCommandLine
    {
        protected CadCommandLine()
        {
            AdapterData = new AdapterData();
        }

        public AdapterData AdapterData { get; set; }

        /// <summary>
        /// Führt den Befehl der Befehlszeile in der Zeichnung aus.
        /// </summary>
        public abstract void ExecuteCommand(string cmdText);
    }
}
