using System.Diagnostics;

namespace Talrovel.Util.Diagnostics
{
    /// <summary>
    /// Schreibt das Protokoll der Anwendung (über <see cref="Trace"/>), jeden Eintrag mit dem Typ seines Absenders.
    /// </summary>
    public class LoggingManager
    {
        private static readonly LoggingManager _instance = new LoggingManager();

        public static LoggingManager Instance
        {
            get { return _instance; }
        }

        public void Log(object sender, string message)
        {
            Trace.WriteLine(Format(sender, message));
        }

        public void LogError(object sender, string message)
        {
            Trace.TraceError(Format(sender, message));
        }

        private static string Format(object sender, string message)
        {
            return string.Format("{0}: {1}", sender == null ? string.Empty : sender.GetType().Name, message);
        }
    }
}
