namespace TelneLix
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The event (source) interface of the ARX server's reactors: AutoCAD's command input and cancel, objects
    /// modified and erased. Its IID is the one <see cref="_IArxReactorEvents_EventProvider"/> connects to.
    /// </summary>
    [ComImport]
    [Guid("0C4EA479-AD4D-470C-A092-198B847B3675")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IArxReactorEvents
    {
        [DispId(1)]
        void CommandInput([In, MarshalAs(UnmanagedType.BStr)] string commandName);

        [DispId(2)]
        void CommandCancel([In, MarshalAs(UnmanagedType.BStr)] string commandName);

        [DispId(3)]
        void ObjectModified([In, MarshalAs(UnmanagedType.BStr)] string firstValue, [In, MarshalAs(UnmanagedType.BStr)] string secondValue);

        [DispId(4)]
        void ObjectErased([In, MarshalAs(UnmanagedType.BStr)] string firstValue, [In, MarshalAs(UnmanagedType.BStr)] string secondValue);
    }
}
