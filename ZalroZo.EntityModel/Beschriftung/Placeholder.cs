namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Platzhalter der Beschriftung eines Objekts: der Text der Beschriftung, in den die Daten des Objekts
    /// eingesetzt werden ("#Merkmal").
    /// </summary>
    public class Placeholder
    {
        private readonly string _text;

        public Placeholder(string text)
        {
            _text = text ?? string.Empty;
        }

        public static implicit operator Placeholder(string text)
        {
            return text == null ? null : new Placeholder(text);
        }

        public override string ToString()
        {
            return _text;
        }

        /// <summary>
        /// Der Platzhalter für Meldungen: sein Text in Anführungszeichen.
        /// </summary>
        public string ToDebugString()
        {
            return "\"" + _text + "\"";
        }
    }
}
