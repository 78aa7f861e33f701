/*
 * Platform-invoke declarations for user32 window lookup, window text and SendMessage, and for the
 * kernel32 global atom table.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Win32-Aufrufe für die Übergabe an das Talrovel-Berechnungsprogramm (Fenstersuche, Nachrichten,
	/// globale Atome). Nur unter Windows verfügbar.
	/// </summary>
	public class NativeWIN32
	{
		/// <summary>
		/// Marshaled as an inline buffer of 256 characters, so nMaxCount passed to GetWindowText
		/// must not exceed 256.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct STRINGBUFFER
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string szText;
		}

		/// <summary>
		/// The title is an IntPtr, so IntPtr.Zero matches windows with any title.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr FindWindowEx(IntPtr parent, IntPtr next, string sClassName, IntPtr sWindowTitle);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetWindowText(IntPtr hWnd, out STRINGBUFFER ClassName, int nMaxCount);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern ushort GlobalAddAtom(string lpString);

		/// <summary>
		/// Takes int while GlobalAddAtom returns ushort, so callers widen the atom.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern ushort GlobalDeleteAtom(int nAtom);

		/// <summary>
		/// Returns the count of characters copied, or 0 on failure.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		public static extern uint GlobalGetAtomName(ushort nAtom, char[] lpBuffer, int nSize);
	}
}
