using System.Collections.Generic;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Sperrt Zeichnungen für Änderungen von außerhalb eines Befehls und nimmt Befehle für sie entgegen.
    /// </summary>
    public class DocumentManager
    {
        private readonly Dictionary<CadDocument, int> _locks = new Dictionary<CadDocument, int>();
        private readonly List<string> _sentCommands = new List<string>();

        /// <summary>
        /// Die Befehle, die der Anwendung gesendet wurden, in ihrer Reihenfolge.
        /// </summary>
        public IEnumerable<string> SentCommands
        {
            get { return _sentCommands; }
        }

        public void Lock(CadDocument document)
        {
            int count;
            _locks.TryGetValue(document, out count);
            _locks[document] = count + 1;
        }

        public void UnLock(CadDocument document)
        {
            int count;
            if (_locks.TryGetValue(document, out count))
            {
                if (count <= 1) _locks.Remove(document);
                else _locks[document] = count - 1;
            }
        }

        public bool IsLocked(CadDocument document)
        {
            return _locks.ContainsKey(document);
        }

        /// <summary>
        /// Sendet einen Befehl an die Anwendung.
        /// </summary>
        public virtual void SendCommand(string command)
        {
            _sentCommands.Add(command);
        }
    }
}
