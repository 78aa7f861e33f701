/*
 * Exposes a COM class to .NET so managed code can drive a set of commands. It covers registering
 * command names, sending command text and escapes, zooming by factor, redrawing, erasing or
 * highlighting items named by handle strings, and polling readiness or logged exceptions. Every
 * method is an extern stub with no managed body, so each call is marshaled straight to the COM
 * object and any work or checking happens there. Strings cross as BSTRs and arrays as SAFEARRAYs
 * of BSTR or doubles. Results come back only through out parameters, since every method returns
 * void.
 */
namespace TelneLix {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// ComImport and the Guid mean that creating this class with new asks COM for the object
    /// registered under that class ID. ClassInterfaceType.None means callers go through the
    /// implemented interfaces. The DispId numbers must match the dispatch IDs the COM object uses,
    /// or late-bound calls reach the wrong member. Methods that take a count plus an array pass
    /// both exactly as given, and nothing here compares them, so callers keep them in step. Because
    /// no method uses PreserveSig, a failing HRESULT from the COM side surfaces as an exception.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [Guid("AAF2FD9E-CFC5-4BCF-9436-170D8337E961")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ArxCommandsClass : IArxCommands, ArxCommands {

        /// name=RegisterCommands
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void RegisterCommands([In()] int commandCount, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] commandNameList) ;

        /// name=SendParameterCommand
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SendParameterCommand([In()] [MarshalAs(UnmanagedType.BStr)] string parameterCommand) ;

        /// name=SetFocus
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SetFocus() ;

        /// name=ViewCenter
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void ViewCenter([In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] doubleList) ;

        /// name=SendTextToCommandLine
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SendTextToCommandLine([In()] [MarshalAs(UnmanagedType.BStr)] string commandLineText) ;

        /// name=ZoomToHandles
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void ZoomToHandles([In()] double dFactor, [In()] double dMinimalZoom, [In()] int handleCount, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] handleArray) ;

        /// name=Redraw
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void Redraw() ;

        /// name=EraseHandles
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void EraseHandles([In()] int handleCount, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] handleList) ;

        /// name=HighlightHandles
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void HighlightHandles([In()] bool highlight, [In()] int handleCount, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] handleList) ;

        /// name=SetContextCommands
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void SetContextCommands([In()] int commandCount, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] commandNameList) ;

        /// name=SendEscape
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SendEscape() ;

        /// name=WaitForAcadReady
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void WaitForAcadReady(out bool success, [In()] int scanTimeMS, [In()] int maximalWaitTimeMS) ;

        /// name=LogInCommandLine
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void LogInCommandLine([In()] [MarshalAs(UnmanagedType.BStr)] string logText) ;

        /// name=TrySendSyncCommand
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void TrySendSyncCommand([In()] [MarshalAs(UnmanagedType.BStr)] string commandName) ;

        /// name=GetLoggedExeptions
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void GetLoggedExeptions(out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] stringList) ;

        /// name=Test
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void Test(out bool success) ;

        /// name=ZoomToWindow
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void ZoomToWindow([In()] double dFactor, [In()] double dMinimalZoom, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] lowerLeftPointArray, [In()] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] upperRightPointArray) ;
    }
}
