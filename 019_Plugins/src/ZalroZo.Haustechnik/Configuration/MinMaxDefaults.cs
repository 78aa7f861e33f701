using System;
using System.Collections.Generic;

namespace ZalroZo.Haustechnik.Configuration
{
    /// <summary>
    /// Die Grenzen (kleinster und größter Wert) der Einstellungen der Zeichnungsobjekte, je Gruppe und Name.
    /// </summary>
    public static class MinMaxDefaults
    {
        private static readonly Dictionary<string, double[]> _defaults = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "legende/zeilenhoehe", new[] { 6.0, 8.0 } },
            { "legende/spaltenbreite", new[] { 18.0, 20.0 } },
            { "text/Schriftgroeße", new[] { 1.8, 3.5 } }
        };

        /// <summary>
        /// Kleinster und größter Wert der Einstellung.
        /// </summary>
        /// <exception cref="ArgumentException">Die Einstellung hat keine Grenzen.</exception>
        public static double[] GetMinMaxDefaults(string gruppe, string name)
        {
            double[] grenzen;
            if (!_defaults.TryGetValue(gruppe + "/" + name, out grenzen))
            {
                throw new ArgumentException(string.Format("Für {0}/{1} gibt es keine Grenzen.", gruppe, name));
            }
            return (double[])grenzen.Clone();
        }
    }
}
