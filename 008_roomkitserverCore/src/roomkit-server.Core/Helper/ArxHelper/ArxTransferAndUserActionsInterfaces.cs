/*
 * Declares two COM interfaces that managed code uses to call an unmanaged component. IArxTransfer
 * moves number, string and byte data in and out, and builds export sets by handle, block name,
 * layer or filter. IArxUserActions wraps interactive selection, drawing and selection-state calls.
 * Neither interface is implemented in managed code; the runtime builds a wrapper when a COM object
 * is cast to one of them, using the Guid as the interface id. Every method returns void, so a
 * failing HRESULT surfaces as an exception and results come back through out parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace TelneLix
{
    /// <summary>
    /// Without an InterfaceType attribute the runtime treats this interface as dual, so early-bound
    /// calls go through vtable slots in declaration order. The Guid, the member order and each
    /// signature must match the unmanaged definition, because inserting or reordering a method
    /// shifts every later slot.
    /// </summary>
    [ComImport]
    [Guid("35585EFB-6FBB-4F1F-BAB7-F19B84D57305")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IArxTransfer
    {
        /// <summary>
        /// SafeArraySubType fixes each array's element VARTYPE: VT_R8 for double, VT_BSTR for
        /// string and VT_UI1 for byte. Arrays marked [In] are marshaled to the callee only and are
        /// not copied back.
        /// </summary>
        [DispId(1)]
        void ImportData([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] [In] double[] doubleList,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] [In] string[] stringList,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] [In] byte[] byteArray);
        [DispId(2)]
        void ImportDataCount([In] int doubleCount, [In] int stringCount, [In] int byteCount);
        [DispId(3)]
        void ImportUniqueXdataId([MarshalAs(UnmanagedType.BStr)] [In] string uniqueXdataId, [MarshalAs(UnmanagedType.BStr)] [In] string uniqueXdataIdObjType);
        [DispId(4)]
        void ImportDataSubmit([In] bool createHandleList);
        [DispId(5)]
        void ImportDataTransfer([In] bool createHandleList);
        [DispId(6)]
        void ImportDataUpdate([In] bool createHandleList);
        [DispId(7)]
        void ImportDataRelease();
        /// <summary>
        /// Out SafeArrays are allocated by the callee and turned into new managed arrays by the
        /// marshaler, so the caller supplies nothing for them.
        /// </summary>
        [DispId(8)]
        void ExportData([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] doubleList,
                [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] stringList,
                [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] out byte[] byteList);
        [DispId(9)]
        void ExportDataCount(out int doubleCount, out int stringCount, out int byteCount);
        [DispId(10)]
        void ExportHandle([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] handleList);
        [DispId(11)]
        void ExportHandleCount(out int handleCount);
        /// <summary>
        /// The DispIds jump from 11 to 13 here. Late-bound callers dispatch by these numbers, so
        /// they must stay as the component defines them and must not be renumbered to close the
        /// gap.
        /// </summary>
        [DispId(13)]
        void CreateExportDataByFilter();
        [DispId(14)]
        void CreateExportDataByHandle(out bool success, [In] int handleCount, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] [In] string[] handleList);
        [DispId(15)]
        void CreateExportDataByBlockName([MarshalAs(UnmanagedType.BStr)] [In] string blockName, [In] bool ignoreFilter);
        [DispId(16)]
        void CreateExportDataByLayerFormat([MarshalAs(UnmanagedType.BStr)] [In] string layerName);
        [DispId(17)]
        void ExportMatrix([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] doubleList);
        [DispId(18)]
        void AddExportDataFilterLayer([In] int stringCount, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] [In] string[] layerNameList);
        [DispId(19)]
        void AddExportDataFilterXDataType([In] int stringCount, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] [In] string[] xDataTypeList);
        [DispId(20)]
        void AddExportDataCadObjectType([In] int handleCount, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] [In] int[] objectTypeList);
        [DispId(21)]
        void AddExportDataFilterSerachBox([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] [In] double[] doubleList);
        [DispId(22)]
        void ResetExportDataFilters();
        [DispId(23)]
        void JigMemoryCadObject(out bool success, [MarshalAs(UnmanagedType.BStr)] out string handle, [In] double angle, [In] bool insert);
        [DispId(24)]
        void AddByteStream([MarshalAs(UnmanagedType.BStr)] [In] string handle, [In] int byteCount, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] [In] byte[] byteArray);
        [DispId(25)]
        void GetByteStream([MarshalAs(UnmanagedType.BStr)] [In] string handle, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] out byte[] byteArray);
    }

    /// <summary>
    /// The same dual, declaration-ordered vtable rules apply here as for IArxTransfer. This Guid
    /// identifies a separate interface id.
    /// </summary>
    [ComImport]
    [Guid("9650187D-A63D-4525-B7D8-CB22F1CAF039")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IArxUserActions
    {
        /// <summary>
        /// The prompt has neither [In] nor out, so it is a by-value input and is passed as a COM
        /// BSTR.
        /// </summary>
        [DispId(1)]
        void StartPickBoxSelect([MarshalAs(UnmanagedType.BStr)] string prompt, out bool success,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] pointArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] handleArray);
        [DispId(2)]
        void StartCrossingBoxSelect([MarshalAs(UnmanagedType.BStr)] string prompt1, [MarshalAs(UnmanagedType.BStr)] string prompt2, out bool success,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] pointArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] handleArray);
        [DispId(3)]
        void StartOnePointSelect([MarshalAs(UnmanagedType.BStr)] string prompt, out bool success,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] pointArray);
        [DispId(4)]
        void StartUserSelect([MarshalAs(UnmanagedType.BStr)] string prompt, out bool success,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] handleArray);
        [DispId(5)]
        void StartCornerSelect([MarshalAs(UnmanagedType.BStr)] string prompt1, [MarshalAs(UnmanagedType.BStr)] string prompt2, out bool success,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] doubleList);
        [DispId(6)]
        void StartMeasureLength([MarshalAs(UnmanagedType.BStr)] string prompt, out bool success, out double length);
        /// <summary>
        /// layerCount is passed alongside layerArray and distanceArray, but this declaration does
        /// not tie it to their lengths. leaderIndex is a plain int with no range enforced here.
        /// </summary>
        [DispId(7)]
        void DrawTrasse([MarshalAs(UnmanagedType.BStr)] [In] string prompt,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] [In] string[] layerArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] [In] double[] distanceArray,
            [In] int layerCount, [In] int leaderIndex);
        /// <summary>
        /// startPointArray is an input and endPointArray an output, so a single call carries one
        /// point in and returns another. The success flag is separate from the HRESULT.
        /// </summary>
        [DispId(8)]
        void DrawLine([MarshalAs(UnmanagedType.BStr)] [In] string prompt, [MarshalAs(UnmanagedType.BStr)] [In] string layer, [In] bool addToDB, out bool success,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] [In] double[] startPointArray,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] endPointArray);
        [DispId(9)]
        void DrawPolyLine([MarshalAs(UnmanagedType.BStr)] [In] string firstPrompt, [MarshalAs(UnmanagedType.BStr)] [In] string nextPrompts,
            [MarshalAs(UnmanagedType.BStr)] [In] string layer, [In] bool addToDB, out bool success,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] pointArray);
        [DispId(10)]
        void GetObjectByPickBoxPoint(out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] [In] double[] pickPointArray, [In] bool searchOnlyScreen,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] handleArray);
        /// <summary>
        /// These calls report the outcome only through the success flag. A false flag does not
        /// throw, unlike a failing HRESULT, so callers must check it.
        /// </summary>
        [DispId(11)]
        void ClearPickfirstSelection(out bool success);
        [DispId(12)]
        void GetSelectedHandles(out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] handleArray);
        [DispId(13)]
        void GetFirstSelectedHandle(out bool success, [MarshalAs(UnmanagedType.BStr)] out string handle);
        [DispId(14)]
        void ShowPickfirstSelection(out bool success);
        /// <summary>
        /// processName is passed in and memorySize comes back as a double, next to the success
        /// flag.
        /// </summary>
        [DispId(15)]
        void GetProcessMemory(out bool success, [MarshalAs(UnmanagedType.BStr)] [In] string processName, out double memorySize);
        [DispId(16)]
        void SetWaitCursor(out bool success);
        [DispId(17)]
        void RemoveWaitCursor(out bool success);
    }
}
