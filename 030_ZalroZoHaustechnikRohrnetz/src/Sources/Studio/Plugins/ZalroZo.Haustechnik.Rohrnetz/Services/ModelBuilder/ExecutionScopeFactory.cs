using System;
using System.Collections.Generic;

namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    /// <summary>
    /// Legt die Ausführungsbereiche an, in denen die Änderungen am Modell gesammelt und übernommen werden.
    /// </summary>
    public class ExecutionScopeFactory
    {
        public ExecutionScope CreateExecutionScope(ExecutionType executionType)
        {
            return new ExecutionScope(executionType);
        }
    }

    /// <summary>
    /// Ein Ausführungsbereich: sammelt Änderungen am Modell und übernimmt sie mit <see cref="Execute"/>.
    /// </summary>
    public class ExecutionScope : IDisposable
    {
        private readonly List<Action> _changes = new List<Action>();

        public ExecutionScope(ExecutionType executionType)
        {
            ExecutionType = executionType;
        }

        public ExecutionType ExecutionType { get; private set; }

        /// <summary>
        /// Merkt eine Änderung vor.
        /// </summary>
        public void Add(Action change)
        {
            _changes.Add(change);
        }

        /// <summary>
        /// Übernimmt die vorgemerkten Änderungen.
        /// </summary>
        public void Execute()
        {
            foreach (Action change in _changes.ToArray())
            {
                change();
            }
            _changes.Clear();
        }

        public void Dispose()
        {
            _changes.Clear();
        }
    }
}
