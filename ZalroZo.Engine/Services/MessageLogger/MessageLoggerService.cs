using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZalroZo.Engine.Services.MessageLogger
{
    /// <summary>
    /// Das Meldungsprotokoll des Studios.
    /// </summary>
    public class MessageLoggerService : IMessageLoggerService
    {
        private readonly ObservableCollection<Message> _messages = new ObservableCollection<Message>();

        public IEnumerable<Message> Messages
        {
            get { return _messages; }
        }

        public void AddInfo(string source, string text)
        {
            _messages.Add(new Message(source, text));
        }

        public void Clear()
        {
            _messages.Clear();
        }

        public void ClearMessages()
        {
            Clear();
        }
    }
}
