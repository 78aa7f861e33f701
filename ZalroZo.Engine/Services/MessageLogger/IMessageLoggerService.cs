using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZalroZo.Engine.Services.MessageLogger
{
    /// <summary>
    /// Sammelt die Meldungen, die das Studio und seine Plugins dem Benutzer zeigen.
    /// </summary>
    public interface IMessageLoggerService
    {
        IEnumerable<Message> Messages { get; }

        void AddInfo(string source, string text);

        void Clear();

        void ClearMessages();

        /// <summary>
        /// Erzeugt eine Meldung zu den Objekten mit den Ids: ihr Inhalt ist das XML, das die Funktion aus der Liste der Ids
        /// bildet. Ohne Ids entsteht keine Meldung.
        /// </summary>
        void GenerateMessage(IEnumerable<object> objectIds, Func<XElement, XElement> createMessage);

        /// <summary>
        /// Zeigt die Meldungen dem Benutzer (im Meldungsfenster des Studios).
        /// </summary>
        void ShowMessages();
    }
}
