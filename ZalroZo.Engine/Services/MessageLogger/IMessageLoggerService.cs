using System.Collections.Generic;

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
    }
}
