using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Talrovel.Util.Communication
{
    /// <summary>
    /// Sendet Nachrichten über einen Kanal an eine andere Anwendung (z.B. Befehle an eine CAD-Anwendung) und
    /// zeigt Fehler. Die gesendeten Nachrichten werden in ihrer Reihenfolge festgehalten.
    /// </summary>
    public class MessageSender
    {
        private readonly List<string> _sentMessages = new List<string>();

        public MessageSender()
        {
            ChannelInOut = "InOut";
        }

        /// <summary>
        /// Der Name des Kanals, über den Nachrichten hin und zurück gehen.
        /// </summary>
        public string ChannelInOut { get; set; }

        /// <summary>
        /// Die gesendeten Nachrichten.
        /// </summary>
        public IEnumerable<string> SentMessages
        {
            get { return _sentMessages; }
        }

        public void SendMessage(string message, MessageType messageType)
        {
            _sentMessages.Add(message);
        }

        /// <summary>
        /// Meldet den Fehler der Quelle.
        /// </summary>
        public void ShowError(Type source, string text)
        {
            Trace.TraceError("{0}: {1}", source.Name, text);
        }
    }
}
