/*
 * Subscribing with += to one of these events runs the matching add_ method of the
 * _IArxReactorEvents_EventProvider named in ComEventInterface, and -= runs remove_. Each delegate
 * has the same parameters as the _IArxReactorEvents method of the same name, so a handler gets the
 * strings the server passes to that method.
 */
namespace TelneLix
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The .NET events of <see cref="_IArxReactorEvents"/>; <see cref="_IArxReactorEvents_EventProvider"/> connects
    /// a handler to the server's connection point.
    /// </summary>
    [ComEventInterface(typeof(_IArxReactorEvents), typeof(_IArxReactorEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IArxReactorEvents_Event
    {
        event _IArxReactorEvents_CommandInputEventHandler CommandInput;

        event _IArxReactorEvents_CommandCancelEventHandler CommandCancel;

        event _IArxReactorEvents_ObjectModifiedEventHandler ObjectModified;

        event _IArxReactorEvents_ObjectErasedEventHandler ObjectErased;
    }

    public delegate void _IArxReactorEvents_CommandInputEventHandler(string commandName);

    public delegate void _IArxReactorEvents_CommandCancelEventHandler(string commandName);

    public delegate void _IArxReactorEvents_ObjectModifiedEventHandler(string firstValue, string secondValue);

    public delegate void _IArxReactorEvents_ObjectErasedEventHandler(string firstValue, string secondValue);
}
