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

        public string Source { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Source + ": " + Text;
        }
    }
}
