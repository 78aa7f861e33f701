using System;
using System.Diagnostics;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// Writes the provider's errors to the trace log.
    /// </summary>
    internal static class Logger
    {
        public static void LogError(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }
    }
}
