/*
 * Wraps a COM class for querying and changing layers: reading and setting a layer's state as an
 * unsigned number, checking whether a layer exists, reading the active layer name, listing all
 * layer names and renaming a layer.
 */
namespace TelneLix {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// As with the other imported classes, new creates the COM object registered under this Guid
    /// and each extern method forwards directly to it. Answers such as existence, names and success
    /// flags come back through out parameters. What the state bits mean is decided entirely on the
    /// COM side.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("D07164E1-0B7C-4A43-9167-002EFDA1C046")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ArxLayerClass : IArxLayer, ArxLayer {

        /// name=SetLayerState
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetLayerState([In()] [MarshalAs(UnmanagedType.BStr)] string layerName, [In()] uint layerState) ;

        /// name=GetLayerState
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void GetLayerState([In()] [MarshalAs(UnmanagedType.BStr)] string layerName, out uint layerState) ;

        /// name=ExistsLayer
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void ExistsLayer([In()] [MarshalAs(UnmanagedType.BStr)] string layerName, out bool result) ;

        /// name=GetActiveLayer
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void GetActiveLayer([MarshalAs(UnmanagedType.BStr)] out string layerName) ;

        /// name=GetAllLayerNames
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void GetAllLayerNames(out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] stringList) ;

        /// name=RenameLayer
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void RenameLayer(out bool success, [In()] [MarshalAs(UnmanagedType.BStr)] string oldLayerName, [In()] [MarshalAs(UnmanagedType.BStr)] string newLayerName) ;


    }
}
