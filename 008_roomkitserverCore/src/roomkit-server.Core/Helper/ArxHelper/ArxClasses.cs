/*
 * Declares managed wrapper classes for four creatable COM classes: user picking and drawing,
 * drawing settings, text styles, and bulk data transfer. Each class is marked ComImport with a
 * GUID, so constructing one with new makes the runtime activate the registered COM object with
 * that class ID. Every method is an extern InternalCall stub that the runtime forwards to the
 * native implementation. Strings cross as BSTRs and arrays as SAFEARRAYs of doubles, strings,
 * bytes or ints, with results coming back through out parameters. The wrappers hold no fields, so
 * any state kept between calls lives in the COM object.
 */
namespace TelneLix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach these
    /// methods through the two implemented interfaces; the GUID is the class ID used to create the
    /// object.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6E5C0364-2C3D-45AB-AB19-F6939D9FF586")]
    [ComImport]

    public class ArxUserActionsClass : IArxUserActions, ArxUserActions
    {
        /// <summary>
        /// Out arrays are allocated on the native side and copied by the marshaller into new
        /// managed arrays; read pointArray and handleArray only together with success, since the
        /// signature does not say what they hold when it is false.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartPickBoxSelect([MarshalAs(UnmanagedType.BStr)] string prompt, out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] pointArray, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] handleArray);
        /// <summary>
        /// Same outputs as StartPickBoxSelect, but takes two prompts instead of one.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartCrossingBoxSelect([MarshalAs(UnmanagedType.BStr)] string prompt1, [MarshalAs(UnmanagedType.BStr)] string prompt2, out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] pointArray, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] handleArray);
        /// <summary>
        /// Returns only coordinates, as a flat SAFEARRAY of doubles, and no handles.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartOnePointSelect([MarshalAs(UnmanagedType.BStr)] string prompt, out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] pointArray);
        /// <summary>
        /// Returns only handles, as a SAFEARRAY of BSTRs, and no coordinates.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartUserSelect([MarshalAs(UnmanagedType.BStr)] string prompt, out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] handleArray);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartCornerSelect([MarshalAs(UnmanagedType.BStr)] string prompt1, [MarshalAs(UnmanagedType.BStr)] string prompt2, out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] doubleList);
        /// <summary>
        /// The result is a single double rather than an array.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartMeasureLength([MarshalAs(UnmanagedType.BStr)] string prompt, out bool success, out double length);
        /// <summary>
        /// Every argument is input and nothing comes back, not even a success flag; layerCount
        /// travels beside layerArray and nothing here checks that it matches the array length.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawTrasse([In, MarshalAs(UnmanagedType.BStr)] string prompt, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] layerArray, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] distanceArray, [In] int layerCount, [In] int leaderIndex);
        /// <summary>
        /// Mixes directions: startPointArray goes in and endPointArray comes back. The parameter
        /// order and marshalling attributes must stay identical to the implemented interface, or
        /// the interop call breaks at run time.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawLine([In, MarshalAs(UnmanagedType.BStr)] string prompt, [In, MarshalAs(UnmanagedType.BStr)] string layer, [In] bool addToDB, out bool success, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] startPointArray, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] endPointArray);
        /// <summary>
        /// Uses separate prompts for the first point and for the points after it, and returns all
        /// picked points in one flat array.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawPolyLine([In, MarshalAs(UnmanagedType.BStr)] string firstPrompt, [In, MarshalAs(UnmanagedType.BStr)] string nextPrompts, [In, MarshalAs(UnmanagedType.BStr)] string layer, [In] bool addToDB, out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] pointArray);
        /// <summary>
        /// success comes first here, ahead of the input pick point; keep that order when calling.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetObjectByPickBoxPoint(out bool success, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] pickPointArray, [In] bool searchOnlyScreen, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] handleArray);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearPickfirstSelection(out bool success);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSelectedHandles(out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] handleArray);
        /// <summary>
        /// The single handle comes back as a BSTR out string rather than a one-element array.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFirstSelectedHandle(out bool success, [MarshalAs(UnmanagedType.BStr)] out string handle);
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowPickfirstSelection(out bool success);
        /// <summary>
        /// processName is passed as a BSTR, and the size comes back as a double.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetProcessMemory(out bool success, [In, MarshalAs(UnmanagedType.BStr)] string processName, out double memorySize);
        /// <summary>
        /// Reports only success; no call here issues RemoveWaitCursor automatically, so the caller
        /// must make that call afterwards.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetWaitCursor(out bool success);
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveWaitCursor(out bool success);
    }

    /// <summary>
    /// Unlike the user-action methods, most members here return no success flag. A failing HRESULT
    /// from the COM object surfaces in .NET as an exception instead.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("1894F87D-3CA9-4859-9E2F-D9096DE9549D")]
    [ComImport]

    public class ArxPropertiesClass : IArxProperties, ArxProperties
    {
        /// <summary>
        /// Each Set call has a matching Get call that returns the same pair of X and Y doubles
        /// through out parameters.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGridSpace([In] double gridSpaceX, [In] double gridSpaceY);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetGridSpace(out double gridSpaceX, out double gridSpaceY);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetGridSnap([In] double gridSnapX, [In] double gridSnapY);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetGridSnap(out double gridSnapX, out double gridSnapY);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLimitMin([In] double limMinX, [In] double limMinY);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLimitMin(out double limMinX, out double limMinY);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetLimitMax([In] double limMaxX, [In] double limMaxY);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLimitMax(out double limMaxX, out double limMaxY);
        /// <summary>
        /// A C# bool crossing COM interop is marshalled as VARIANT_BOOL by default.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSnapMode([In] bool snapMode);
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSnapMode(out bool snapMode);
        /// <summary>
        /// checkStatus is a plain 32-bit int in both directions, with no enum applied on this side.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDwgCheck([In] int checkStatus);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDwgCheck(out int checkStatus);
        /// <summary>
        /// GetUcs and SetUcs exchange the same SAFEARRAY of doubles, so an array read with GetUcs
        /// can be passed back to SetUcs.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetUcs([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] doubleList);
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetUcs([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] doubleList);
    }

    /// <summary>
    /// Creates, updates and reads named text styles; style and font names cross as BSTRs.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("398D7B8A-0149-45D8-9B65-64070F20189C")]
    [ComImport]

    public class ArxTextStyleClass : IArxTextStyle, ArxTextStyle
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActiveTextStyle([In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// The single call both adds and updates, so calling it twice with the same styleName uses
        /// the same entry point both times.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddOrUpdateTextStyle(out bool success, [In, MarshalAs(UnmanagedType.BStr)] string styleName, [In, MarshalAs(UnmanagedType.BStr)] string fontName, [In] bool isShxFont, [In] double height);
        /// <summary>
        /// fontName and height are out values; read them only when success is true.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTextStyle(out bool success, [In, MarshalAs(UnmanagedType.BStr)] string styleName, [MarshalAs(UnmanagedType.BStr)] out string fontName, out double height);
    }

    /// <summary>
    /// Moves bulk data in and out of the COM object as three parallel arrays of doubles, strings
    /// and bytes, with separate count calls and a separate list of handles. Export sets are built
    /// by the CreateExportData methods from filters, handles, a block name or a layer.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("1C8CF71A-C8AB-42C2-970A-AB16911A3141")]
    [ComImport]

    public class ArxTransferClass : IArxTransfer, ArxTransfer
    {
        /// <summary>
        /// The three arrays map to SAFEARRAYs of VT_R8, VT_BSTR and VT_UI1 respectively.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportData([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] doubleList, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] stringList, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] byteArray);
        /// <summary>
        /// Takes the sizes of the three kinds of data as plain ints; they are separate from the
        /// arrays themselves, so callers must keep them in step.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportDataCount([In] int doubleCount, [In] int stringCount, [In] int byteCount);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportUniqueXdataId([In, MarshalAs(UnmanagedType.BStr)] string uniqueXdataId, [In, MarshalAs(UnmanagedType.BStr)] string uniqueXdataIdObjType);
        /// <summary>
        /// Submit, Transfer and Update each take only the createHandleList flag; a by-value bool is
        /// input even though it has no [In] attribute.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportDataSubmit(bool createHandleList);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportDataTransfer(bool createHandleList);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportDataUpdate(bool createHandleList);
        /// <summary>
        /// Takes no arguments, so it can only act on data the COM object already holds.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportDataRelease();
        /// <summary>
        /// Returns the same three kinds of data that ImportData takes, each copied into a new
        /// managed array.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportData([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] doubleList, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] stringList, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] out byte[] byteList);
        /// <summary>
        /// Returns the counts for the three arrays that ExportData returns.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportDataCount(out int doubleCount, out int stringCount, out int byteCount);
        /// <summary>
        /// Handles come back as a string array, and ExportHandleCount reports their number.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportHandle([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] out string[] handleList);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportHandleCount(out int handleCount);
        /// <summary>
        /// Takes no arguments, so whatever it filters on must already be stored in the COM object.
        /// The AddExportData methods are the only calls here that pass filter values, and
        /// ResetExportDataFilters clears them.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateExportDataByFilter();
        /// <summary>
        /// handleCount is passed separately from handleList; only success reports the outcome.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateExportDataByHandle(out bool success, [In] int handleCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] handleList);
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateExportDataByBlockName([In, MarshalAs(UnmanagedType.BStr)] string blockName, [In] bool ignoreFilter);
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateExportDataByLayerFormat([In, MarshalAs(UnmanagedType.BStr)] string layerName);
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportMatrix([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] out double[] doubleList);
        /// <summary>
        /// Each Add filter call passes its list together with an explicit count.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddExportDataFilterLayer([In] int stringCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] layerNameList);
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddExportDataFilterXDataType([In] int stringCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_BSTR)] string[] xDataTypeList);
        /// <summary>
        /// The count parameter is named handleCount, but it goes with an int list marshalled as
        /// VT_I4 object types.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddExportDataCadObjectType([In] int handleCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_I4)] int[] objectTypeList);
        /// <summary>
        /// Takes the search box as a flat SAFEARRAY of doubles and passes no count.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddExportDataFilterSerachBox([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_R8)] double[] doubleList);
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResetExportDataFilters();
        /// <summary>
        /// The handle comes back as a BSTR, and angle and insert are inputs.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void JigMemoryCadObject(out bool success, [Out, MarshalAs(UnmanagedType.BStr)] out string handle, [In] double angle, [In] bool insert);
        /// <summary>
        /// Attaches bytes to the object identified by a handle string; byteCount is passed beside
        /// byteArray.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddByteStream([In, MarshalAs(UnmanagedType.BStr)] string handle, [In] int byteCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] byte[] byteArray);
        /// <summary>
        /// Reads the bytes back for a handle; the marshaller sizes the returned array from the
        /// SAFEARRAY bounds.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetByteStream([In, MarshalAs(UnmanagedType.BStr)] string handle, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI1)] out byte[] byteArray);
    }
}
