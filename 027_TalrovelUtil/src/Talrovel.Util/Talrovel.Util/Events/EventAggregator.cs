/*
 * Wraps one Prism event aggregator, and GetEvent returns its event object for type T, so
 * publishers and subscribers must share the same wrapper instance.
 */
using Microsoft.Practices.Composite.Events;
using Talrovel.Util;
using Talrovel.Util.Commands;

namespace Talrovel.Util.Events
{
    public class EventAggregator
    {
        public T GetEvent<T>() where T : EventBase
        {
            return _EventAggregator.GetEvent<T>();
        }

        private Microsoft.Practices.Composite.Events.EventAggregator _EventAggregator = new Microsoft.Practices.Composite.Events.EventAggregator();

    }
}
