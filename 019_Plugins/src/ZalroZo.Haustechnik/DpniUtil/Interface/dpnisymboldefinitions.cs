using System.Collections.Generic;

namespace ZalroZo.Haustechnik.DpniUtil.Interface
{
    /// <summary>
    /// Die Symboldefinitionen der Rohrnetzberechnung (DPNI): die Symbolklassen mit ihren Kurzschlüsseln.
    /// </summary>
    public class dpnisymboldefinitions : List<symbol>
    {
    }

    /// <summary>
    /// Eine Symbolklasse der Rohrnetzberechnung (DPNI).
    /// </summary>
    public class symbol
    {
        /// <summary>
        /// Der Kurzschlüssel der Klasse.
        /// </summary>
        public string klassenshortkey { get; set; }
    }
}
