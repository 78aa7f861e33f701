// Stand-in for Prism 2's Microsoft.Practices.Composite.Events (not served by any registry):
// one instance of each event type per aggregator, created on first request.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Events
{
    /// <summary>
    /// Base class of the events the aggregator hands out.
    /// </summary>
    public abstract class EventBase
    {
    }

    /// <summary>
    /// Hands out one event object of each type, so publishers and subscribers meet on it.
    /// </summary>
    public class EventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase
        {
            lock (_events)
            {
                EventBase existing;
                if (!_events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = (EventBase)Activator.CreateInstance(typeof(TEventType));
                    _events.Add(typeof(TEventType), existing);
                }
                return (TEventType)existing;
            }
        }
    }
}
