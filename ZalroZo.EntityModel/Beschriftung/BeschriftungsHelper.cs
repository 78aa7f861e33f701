using System;
using System.Text.RegularExpressions;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Setzt die Daten eines Objekts in den Text seiner Beschriftung ein: jeder Platzhalter "#Merkmal" wird durch den
    /// Wert des Merkmals des Objekts ersetzt (ein Merkmal ohne Wert durch nichts).
    /// </summary>
    public class BeschriftungsHelper
    {
        private static readonly Regex Platzhalter = new Regex(@"#(\w+)");

        /// <summary>
        /// Die Funktion, die eine Zeile des Beschriftungstextes mit den Daten des Objekts füllt.
        /// </summary>
        public virtual Func<string, string> GetBeschriftungsTextDelegate(BeschriftungsSetting setting, IBeschriftbareEntity entity)
        {
            return text => Platzhalter.Replace(text ?? string.Empty, match => entity.GetValueString(match.Groups[1].Value) ?? string.Empty);
        }
    }
}
