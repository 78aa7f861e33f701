/*
 * Declares the COM interfaces that managed code uses to drive an external COM server, covering
 * commands, layers, line types, drawing properties and text styles. None of them has an
 * implementation here. The runtime binds each interface by its GUID and each member by its DispId
 * and vtable position, so these must match the server's type library. Every method returns void
 * and hands results back through out parameters. Arrays cross the boundary as SAFEARRAYs of BSTR
 * strings or VT_R8 doubles.
 */
using System;
using System.Runtime.InteropServices;

namespace TelneLix
{

	/// <summary>
	/// There is no InterfaceType attribute, so the interface is treated as dual and early-bound
	/// calls go through the vtable in declaration order. Reordering or inserting members here would
	/// shift every later slot. A cast of the COM object to this type fails if the GUID differs from
	/// the one the server exposes.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("9B02B6B0-FDF8-4E17-B601-22E85767DAD1")]
	public interface IArxCommands
	{
		/// <summary>
		/// The count travels separately from the SAFEARRAY, so callers should pass the array
		/// length; the declaration does not link the two.
		/// </summary>
		[DispId(1)]
		void RegisterCommands([In] int commandCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] commandNameList);

		[DispId(2)]
		void SendParameterCommand([In, MarshalAs(UnmanagedType.BStr)] string parameterCommand);

		[DispId(3)]
		void SetFocus();

		[DispId(4)]
		void ViewCenter([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] double[] doubleList);

		[DispId(5)]
		void SendTextToCommandLine([In, MarshalAs(UnmanagedType.BStr)] string commandLineText);

		/// <summary>
		/// dFactor and dMinimalZoom are plain doubles passed by value. The handles go as a BSTR
		/// SAFEARRAY with their count beside them, as in RegisterCommands.
		/// </summary>
		[DispId(6)]
		void ZoomToHandles([In] double dFactor, [In] double dMinimalZoom, [In] int handleCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] handleArray);

		[DispId(7)]
		void Redraw();

		[DispId(8)]
		void EraseHandles([In] int handleCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] handleList);

		[DispId(9)]
		void HighlightHandles([In] bool highlight, [In] int handleCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] handleList);

		[DispId(10)]
		void SetContextCommands([In] int commandCount, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] commandNameList);

		[DispId(11)]
		void SendEscape();

		/// <summary>
		/// The outcome comes back in the out bool rather than as a return value. The two timing
		/// arguments are in milliseconds, as their names state.
		/// </summary>
		[DispId(12)]
		void WaitForAcadReady(out bool success, [In] int scanTimeMS, [In] int maximalWaitTimeMS);

		[DispId(13)]
		void LogInCommandLine([In, MarshalAs(UnmanagedType.BStr)] string logText);

		[DispId(14)]
		void TrySendSyncCommand([In, MarshalAs(UnmanagedType.BStr)] string commandName);

		/// <summary>
		/// The server allocates the string SAFEARRAY, and the marshaller converts it into a new
		/// managed string[] on return.
		/// </summary>
		[DispId(15)]
		void GetLoggedExeptions(out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] stringList);

		[DispId(16)]
		void Test(out bool success);

		[DispId(17)]
		void ZoomToWindow([In] double dFactor, [In] double dMinimalZoom, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] double[] lowerLeftPointArray, [In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] double[] upperRightPointArray);

	}

	/// <summary>
	/// The layer state is an unsigned 32-bit value; nothing here gives meaning to its bits.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("F9DC9761-A34C-4DA6-889F-88BE1CCF13CB")]
	public interface IArxLayer
	{
		[DispId(1)]
		void SetLayerState([In, MarshalAs(UnmanagedType.BStr)] string layerName, [In] uint layerState);

		[DispId(2)]
		void GetLayerState([In, MarshalAs(UnmanagedType.BStr)] string layerName, out uint layerState);

		[DispId(3)]
		void ExistsLayer([In, MarshalAs(UnmanagedType.BStr)] string layerName, out bool result);

		[DispId(4)]
		void GetActiveLayer([MarshalAs(UnmanagedType.BStr)] out string layerName);

		/// <summary>
		/// Every layer name comes back in one BSTR SAFEARRAY, with success reported separately.
		/// </summary>
		[DispId(5)]
		void GetAllLayerNames(out bool success, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out string[] stringList);

		/// <summary>
		/// The out flag comes before the inputs, and COM parameter order must be kept exactly.
		/// </summary>
		[DispId(6)]
		void RenameLayer(out bool success, [In, MarshalAs(UnmanagedType.BStr)] string oldLayerName, [In, MarshalAs(UnmanagedType.BStr)] string newLayerName);

	}

	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("6A6433F5-E710-454F-8988-94C66FEE8486")]
	public interface IArxLineType
	{
		/// <summary>
		/// Despite its name, success carries the answer to the query.
		/// </summary>
		[DispId(1)]
		void HasLineType([In, MarshalAs(UnmanagedType.BStr)] string name, out bool success);

		[DispId(2)]
		void CreateDashedLineType([In, MarshalAs(UnmanagedType.BStr)] string name, [In] double scale);

		[DispId(3)]
		void CreateDashDotLineType([In, MarshalAs(UnmanagedType.BStr)] string name, [In] double scale);

	}

	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("4027E6C0-60A7-4CC5-979E-51040FE207D6")]
	public interface IArxProperties
	{
		/// <summary>
		/// Each X/Y pair is passed as two separate doubles, not as an array.
		/// </summary>
		[DispId(1)]
		void SetGridSpace([In] double gridSpaceX, [In] double gridSpaceY);

		[DispId(2)]
		void GetGridSpace(out double gridSpaceX, out double gridSpaceY);
				
		[DispId(3)]
		void SetGridSnap([In] double gridSnapX, [In] double gridSnapY);

		[DispId(4)]
		void GetGridSnap(out double gridSnapX, out double gridSnapY);

		[DispId(5)]
		void SetLimitMin([In] double limMinX, [In] double limMinY);

		[DispId(6)]
		void GetLimitMin(out double limMinX, out double limMinY);

		[DispId(7)]
		void SetLimitMax([In] double limMaxX, [In] double limMaxY);

		[DispId(8)]
		void GetLimitMax(out double limMaxX, out double limMaxY);

		[DispId(9)]
		void SetSnapMode([In] bool snapMode);

		[DispId(10)]
		void GetSnapMode(out bool snapMode);

		/// <summary>
		/// The check status is a raw int, and no values are defined in this declaration.
		/// </summary>
		[DispId(11)]
		void SetDwgCheck([In] int checkStatus);

		[DispId(12)]
		void GetDwgCheck(out int checkStatus);

		/// <summary>
		/// UCS data moves as a VT_R8 SAFEARRAY, and its element count is not fixed by the
		/// signature.
		/// </summary>
		[DispId(13)]
		void GetUcs([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] out double[] doubleList);

		[DispId(14)]
		void SetUcs([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_R8)] double[] doubleList);

	}

	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("2D268A2C-7B73-4EAE-BAC7-D5DBC2AFFF1E")]
	public interface IArxTextStyle
	{
		[DispId(1)]
		void SetActiveTextStyle([In, MarshalAs(UnmanagedType.BStr)] string name);

		/// <summary>
		/// Only the out flag reports whether the add or update succeeded; isShxFont selects the
		/// kind of font named by fontName.
		/// </summary>
		[DispId(2)]
		void AddOrUpdateTextStyle(out bool success, [In, MarshalAs(UnmanagedType.BStr)] string styleName, [In, MarshalAs(UnmanagedType.BStr)] string fontName, [In] bool isShxFont, [In] double height);

		/// <summary>
		/// fontName and height are out values, so callers should check success before relying on
		/// them.
		/// </summary>
		[DispId(3)]
		void GetTextStyle(out bool success, [In, MarshalAs(UnmanagedType.BStr)] string styleName, [MarshalAs(UnmanagedType.BStr)] out string fontName, out double height);

	}

}
