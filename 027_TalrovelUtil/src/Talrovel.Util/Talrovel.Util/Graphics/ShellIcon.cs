/*
 * Gets the shell's small or large icon for a file name as a WPF ImageSource. Each call asks
 * SHGetFileInfo for a native icon, copies it into a managed Icon and destroys the native handle.
 * It then converts the copy through a temporary GDI bitmap that is deleted afterwards.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Talrovel.Util.Graphics
{
    public class ShellIcon
    {
        /// <summary>
        /// Field order and fixed string lengths must match the native structure, because it is
        /// passed by reference and its size is sent along.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public int dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private class Win32
        {
            public const uint SHGFI_ICON = 0x000000100;     // get icon
            public const uint SHGFI_LARGEICON = 0x000000000;    // get large icon
            public const uint SHGFI_SMALLICON = 0x000000001;    // get small icon
            /// <summary>
            /// With this flag the shell works from the name's extension alone, so the file need not
            /// exist.
            /// </summary>
            public const uint USEFILEATTRIBUTES = 0x000000010;


            [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
            public static extern IntPtr SHGetFileInfo(
                string pszPath,
                uint dwFileAttributes,
                ref SHFILEINFO psfi,
                uint cbSizeFileInfo,
                uint uFlags
                );

            [DllImport("User32.dll", EntryPoint = "DestroyIcon")]
            public static extern int DestroyIcon(IntPtr hIcon);

            [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
            public static extern bool DeleteObject(IntPtr hObject);

        }

        public static ImageSource GetSmallIcon(string fileName)
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            // The flags combine to 0x100 | 0x10 | 0x1 = 0x111; the large variant leaves out the
            // small bit and passes 0x110.
            Win32.SHGetFileInfo(fileName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), Win32.SHGFI_ICON | Win32.USEFILEATTRIBUTES | Win32.SHGFI_SMALLICON);
            // FromHandle does not own the handle, so the copy is made before the native icon is
            // destroyed on the next line.
            Icon tmp = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
            Win32.DestroyIcon(shinfo.hIcon);
            return Converter(tmp);
        }

        public static ImageSource GetLargeIcon(string fileName)
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            Win32.SHGetFileInfo(fileName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), Win32.SHGFI_ICON | Win32.USEFILEATTRIBUTES | Win32.SHGFI_LARGEICON);
            Icon tmp = (Icon)Icon.FromHandle(shinfo.hIcon).Clone();
            Win32.DestroyIcon(shinfo.hIcon);
            return Converter(tmp);
        }

        private static ImageSource Converter(Icon icon)
        {
            using (System.Drawing.Bitmap bmp = icon.ToBitmap())
            {
                // GetHbitmap creates a GDI bitmap that must be freed; the finally deletes it even
                // if the conversion throws, and the returned source keeps its own copy of the
                // pixels.
                IntPtr hBitmap = bmp.GetHbitmap();
                try
                {
                    return Imaging.CreateBitmapSourceFromHBitmap(
                        hBitmap,
                        IntPtr.Zero, System.Windows.Int32Rect.Empty,
                        System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    Win32.DeleteObject(hBitmap);
                }
            }
        }
    }
}
