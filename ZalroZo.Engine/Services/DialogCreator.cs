using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.Engine.Enumerations;

namespace ZalroZo.Engine.Services
{
    /// <summary>
    /// Meldet die Ereignisse der Ansicht der Zeichnung an, auf die ein laufender Befehl reagiert (Mausbewegung,
    /// Doppelklick), und beendet sie wieder.
    /// </summary>
    public class DialogCreator
    {
        private static readonly DialogCreator _instance = new DialogCreator();
        private readonly Dictionary<EventType, Delegate> _eventHandlers = new Dictionary<EventType, Delegate>();
        private readonly Dictionary<EventType, Action> _completeActions = new Dictionary<EventType, Action>();

        public static DialogCreator Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Meldet den Handler für das Ereignis an; <paramref name="completeAction"/> wird aufgerufen, wenn der Befehl
        /// endet (<see cref="Cancel"/>).
        /// </summary>
        public void AddEventHandlerAndZoomWindow<TArgs>(EventType eventType, Action<object, TArgs> eventHandler, Action completeAction)
        {
            _eventHandlers[eventType] = eventHandler;
            _completeActions[eventType] = completeAction;
        }

        /// <summary>
        /// Meldet den Handler des Ereignisses ab.
        /// </summary>
        public void DeleteEventHandler(EventType eventType)
        {
            _eventHandlers.Remove(eventType);
            _completeActions.Remove(eventType);
        }

        /// <summary>
        /// Beendet den Befehl: ruft für jedes angemeldete Ereignis seine Abschlussaktion auf.
        /// </summary>
        public void Cancel()
        {
            foreach (Action completeAction in _completeActions.Values.ToList())
            {
                completeAction?.Invoke();
            }
            _eventHandlers.Clear();
            _completeActions.Clear();
        }
    }
}
