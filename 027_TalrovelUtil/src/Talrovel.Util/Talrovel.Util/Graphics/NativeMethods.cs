/*
 * Declares the Windows GDI function that frees a graphics object's handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.Util.Graphics
{
    internal class NativeMethods
    {
        /// <summary>
        /// Returns false if the handle could not be deleted.
        /// </summary>
        [DllImport("gdi32.dll")] internal static extern bool DeleteObject(IntPtr hObject);
    }
}
