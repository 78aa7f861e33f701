using System;
using System.Diagnostics;

namespace ZalroZo.Engine
{
    /// <summary>
    /// Art eines Eintrags im Ablaufprotokoll.
    /// </summary>
    public enum LogMessageTypes
    {
        ExecutingInfo,
    }

    /// <summary>
    /// Schreibt das Ablaufprotokoll der Anwendung (über <see cref="Trace"/>).
    /// </summary>
    public static class MessageLogger
    {
        public static void WriteLog(LogMessageTypes type, string message)
        {
            Trace.WriteLine(string.Format("{0:O} {1}: {2}", DateTime.Now, type, message));
        }
    }
}
