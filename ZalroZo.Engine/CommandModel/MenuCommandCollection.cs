using System;
using System.Collections.Generic;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Befehle, die nacheinander ausgeführt werden (z.B. die Schritte eines Menübefehls); <typeparamref name="T"/> ist die
    /// Art der Schritte. Wer die Befehle ausführt, meldet den Abbruch und das Ergebnis.
    /// </summary>
    public class MenuCommandCollection<T>
    {
        private readonly List<StudioCommand> _commands = new List<StudioCommand>();

        public MenuCommandCollection(Action<object> cancelled, Action<ExcecutionResult> finished)
        {
            Cancelled = cancelled;
            Finished = finished;
        }

        /// <summary>
        /// Wird aufgerufen, wenn ein Befehl der Sammlung abgebrochen wird.
        /// </summary>
        public Action<object> Cancelled { get; private set; }

        /// <summary>
        /// Wird mit dem Ergebnis aufgerufen, wenn die Befehle ausgeführt sind.
        /// </summary>
        public Action<ExcecutionResult> Finished { get; private set; }

        /// <summary>
        /// Die Befehle in der Reihenfolge ihrer Ausführung.
        /// </summary>
        public List<StudioCommand> Commands
        {
            get { return _commands; }
        }
    }
}
