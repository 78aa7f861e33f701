namespace ZalroZo.Engine.Services.MessageLogger
{
    /// <summary>
    /// Eine Meldung im Meldungsprotokoll.
    /// </summary>
    public class Message
    {
        public Message(string source, string text)
        {
            Source = source;
            Text = text;
        }

        protected Message()
        {
        }

        public string Source { get; protected set; }

        public string Text { get; protected set; }

        /// <summary>
        /// Wird aufgerufen, wenn der Benutzer die Meldung anklickt.
        /// </summary>
        public virtual void OnMessageClick(object sender)
        {
        }

        public override string ToString()
        {
            return Source + ": " + Text;
        }
    }
}
