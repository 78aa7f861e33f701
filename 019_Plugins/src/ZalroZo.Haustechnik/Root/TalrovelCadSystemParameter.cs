using System;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Die Systemwerte, die neue Zeichnungen in ihre Dokumenteigenschaften übernehmen.
    /// </summary>
    public static class TalrovelCadSystemParameter
    {
        /// <summary>
        /// Das Kürzel des angemeldeten Benutzers.
        /// </summary>
        public static string TalrovelBenutzerkuerzel
        {
            get { return Environment.UserName; }
        }

        /// <summary>
        /// Die Höhe des Bezugspunkts (in m).
        /// </summary>
        public static double BezugspunktHw { get; set; }

        /// <summary>
        /// Die Registerkarte, die in neuen Zeichnungen aktiv ist.
        /// </summary>
        public static int TabSheetIndex { get; set; }
    }
}
