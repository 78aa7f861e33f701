using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Hält den Platzhalter der Beschriftung eines Objekts und seine Teile ("Bits": die Merkmale "#Merkmal", die
    /// durch Daten ersetzt werden).
    /// </summary>
    public class PlaceholderHolder
    {
        /// <summary>
        /// A bit is "#" followed by word characters; group 1 is the name without the "#".
        /// </summary>
        private static readonly Regex BitPattern = new Regex(@"#(\w+)");

        private string _text = string.Empty;

        /// <summary>
        /// Übernimmt den Platzhalter, dessen Merkmale zugeordnet werden.
        /// </summary>
        public void UpdateCharacteristicMapping(Placeholder placeholder)
        {
            // Null clears the text, so Walk then calls the action for no bit.
            _text = placeholder == null ? string.Empty : placeholder.ToString();
        }

        /// <summary>
        /// Der Platzhalter mit seinen Merkmalen, wie sie zugeordnet sind.
        /// </summary>
        public Placeholder PlaceholderBits
        {
            get { return new Placeholder(_text); }
        }

        /// <summary>
        /// Führt die Aktion für den Namen jedes Merkmals des Platzhalters aus.
        /// </summary>
        public void Walk(Action<string> action)
        {
            // The names come from the text as it is when Walk starts, so an action that renames
            // bits doesn't change this walk.
            foreach (string bit in BitPattern.Matches(_text).Cast<Match>().Select(match => match.Groups[1].Value).ToList())
            {
                action(bit);
            }
        }

        /// <summary>
        /// Bringt den Namen des Merkmals im Platzhalter in die Schreibweise, unter der die Daten es führen (Großbuchstaben).
        /// </summary>
        public void FilterBitName(string bit)
        {
            // The lookahead keeps "#dn" from matching the start of "#dnx", so "#dn #dnx" becomes
            // "#DN #dnx". Only this exact spelling of the name is matched.
            _text = Regex.Replace(_text, "#" + Regex.Escape(bit) + @"(?!\w)", match => "#" + bit.ToUpperInvariant());
        }
    }
}
