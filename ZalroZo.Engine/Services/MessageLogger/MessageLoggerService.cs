using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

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

        public void GenerateMessage(IEnumerable<object> objectIds, Func<XElement, XElement> createMessage)
        {
            List<object> ids = objectIds.ToList();
            if (!ids.Any())
            {
                return;
            }
            XElement idList = new XElement("Ids", ids.Select(id => new XElement("Id", id)));
            _messages.Add(new XmlMessage(ids, createMessage(idList)));
        }

        /// <summary>
        /// Meldet, dass die Meldungen gezeigt werden sollen (das Meldungsfenster des Studios zeigt sie an).
        /// </summary>
        public void ShowMessages()
        {
            MessagesShown?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wird ausgelöst, wenn die Meldungen dem Benutzer gezeigt werden sollen.
        /// </summary>
        public event EventHandler MessagesShown;
    }
}
