using ZalroZo.Engine.Enumerations;

namespace ZalroZo.Engine.Services
{
    /// <summary>
    /// Schickt Kurztastenbefehle (z.B. Rückgängig) an die Befehlszeile der offenen Zeichnung.
    /// </summary>
    public class ExpressKey
    {
        private static readonly ExpressKey _instance = new ExpressKey();

        public static ExpressKey Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Schickt den Befehl unter seinem Namen an die offene Zeichnung; ohne offene Zeichnung geschieht nichts.
        /// </summary>
        public void ExecuteCommand(EventType command)
        {
            ApplicationCore.Current.DocumentWorkspace?.SendCommand(command.ToString());
        }
    }
}
