/*
 * Declares P/Invoke entry points into user32.dll that read and write a window's long value, chosen
 * by index.
 */
using System.Runtime.InteropServices;

namespace Talrovel.Util.WPF.Wizards
{
    internal class NativeMethods
    {
        [DllImport("user32.dll", SetLastError = true)] internal static extern int GetWindowLong(System.IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")] internal static extern int SetWindowLong(System.IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
