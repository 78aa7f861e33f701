/*
 * Builds a 32-bit image list whose only entry is the desktop's small shell icon, fetched by PIDL.
 * Init must run before the list is read, because the property stays null until then.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Talrovel.Util.WPF.Controls.Shell
{
    /// <summary>
    /// Die Symbole der Shell für die Ordneransicht (Index 0: das Symbol des Desktops).
    /// </summary>
    internal class ShellDataCache
    {
        public ImageList ShellSmallImageList { get; private set; }

        public void Init()
        {
            ShellSmallImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            var info = new NativeMethods.SHFILEINFO();
            IdList desktop = NativeMethods.GetDesktopIdList();
            NativeMethods.SHGetFileInfo(desktop.Pidl, 0, ref info, (uint)Marshal.SizeOf(info),
                                        NativeMethods.SHGFI_PIDL | NativeMethods.SHGFI_ICON | NativeMethods.SHGFI_SMALLICON);
            if (info.hIcon != System.IntPtr.Zero)
            {
                // Cloned first because Icon.FromHandle does not own the handle, which DestroyIcon
                // then releases.
                ShellSmallImageList.Images.Add((Icon)Icon.FromHandle(info.hIcon).Clone());
                NativeMethods.DestroyIcon(info.hIcon);
            }
        }
    }
}
