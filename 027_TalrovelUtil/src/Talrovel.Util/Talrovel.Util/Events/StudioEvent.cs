/*
 * A Prism presentation event with a payload of type T that adds nothing to its base.
 */
using Microsoft.Practices.Composite.Presentation.Events;
using Talrovel.Util.Commands;


namespace Talrovel.Util.Events
{
    public class StudioEvent<T> : CompositePresentationEvent<T>
    {
    }
}
