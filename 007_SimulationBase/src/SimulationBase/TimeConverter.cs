using System;
using Talrovel.SimulationBase.Properties;

namespace Talrovel.SimulationBase
{
    /// <summary>
    /// Stellt Zeiten in Stunden, Minuten und Sekunden dar.
    /// </summary>
    internal static class TimeConverter
    {
        /// <summary>
        /// Zeit in Sekunden als Text, z.B. "1 h 5 min 3 s"; "-" für eine unbestimmte Zeit.
        /// </summary>
        public static string ConvertToString(double seconds)
        {
            if (double.IsNaN(seconds) || double.IsInfinity(seconds))
                return "-";

            long total = (long)Math.Round(seconds);
            long h = total / 3600;
            long min = total % 3600 / 60;
            long sec = total % 60;

            string text = string.Empty;
            if (h > 0)
                text += string.Format(Resources.TimeConverter_H, h) + " ";
            if (h > 0 || min > 0)
                text += string.Format(Resources.TimeConverter_Min, min) + " ";
            text += string.Format(Resources.TimeConverter_Sec, sec);
            return text;
        }
    }
}
