using ZalroZo.Engine.Services.MessageLogger;

namespace ZalroZo.Haustechnik.Services.ErrorLogging
{
    /// <summary>
    /// Schreibt die Fehler der Haustechnik in das Meldungsprotokoll des Studios.
    /// </summary>
    public class ErrorLogger
    {
        public ErrorLogger(IMessageLoggerService messageLogger)
        {
            MessageLogger = messageLogger;
        }

        /// <summary>
        /// Das Meldungsprotokoll, in das die Fehler geschrieben werden.
        /// </summary>
        public IMessageLoggerService MessageLogger { get; private set; }
    }
}
