/*
 * Wraps the shell32 and user32 entry points that the folder view needs. Special folders and paths
 * become PIDLs wrapped in IdList, whose finalizer releases them with CoTaskMemFree, and PIDLs are
 * resolved to file-system paths or small icons. A caller of SHGetFileInfo owns any returned icon
 * handle and releases it with DestroyIcon.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Talrovel.Util.WPF.Controls.Shell
{
    /// <summary>
    /// Aufrufe der Windows-Shell (shell32) für die Ordneransicht; nur unter Windows vorhanden.
    /// </summary>
    internal static class NativeMethods
    {
        private const int CSIDL_DESKTOP = 0x0000;
        private const int CSIDL_CONTROLS = 0x0003;
        private const int CSIDL_DRIVES = 0x0011;

        internal const uint SHGFI_ICON = 0x000000100;
        internal const uint SHGFI_SMALLICON = 0x000000001;
        internal const uint SHGFI_PIDL = 0x000000008;

        /// <summary>
        /// Field order and the fixed string lengths must match the Windows SHFILEINFO layout;
        /// CharSet.Auto matches the CharSet.Auto import of SHGetFileInfo that fills it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll")]
        private static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, int nFolder, out IntPtr ppidl);

        /// <summary>
        /// The caller supplies the buffer, and ShellItem passes a StringBuilder of capacity 260;
        /// the call returns false when the PIDL has no file-system path.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        internal static extern bool SHGetPathFromIDList(IntPtr pidl, StringBuilder pszPath);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SHGetFileInfo(IntPtr pidl, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        internal static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("shell32.dll", EntryPoint = "ILCreateFromPathW", CharSet = CharSet.Unicode)]
        private static extern IntPtr ILCreateFromPath(string pszPath);

        internal static IdList GetDesktopIdList()
        {
            return GetSpecialFolderIdList(CSIDL_DESKTOP);
        }

        internal static IdList GetMyComputerIdList()
        {
            return GetSpecialFolderIdList(CSIDL_DRIVES);
        }

        internal static IdList GetControlPanelIdList()
        {
            return GetSpecialFolderIdList(CSIDL_CONTROLS);
        }

        internal static IdList GetIdList(string path)
        {
            // No HRESULT is checked here, so, unlike the special folders, a failed lookup is not
            // turned into an exception.
            return new IdList(ILCreateFromPath(path));
        }

        private static IdList GetSpecialFolderIdList(int csidl)
        {
            IntPtr pidl;
            // A failing HRESULT throws before an IdList is created, so the finalizer only ever
            // sees a pointer the shell returned on success.
            Marshal.ThrowExceptionForHR(SHGetSpecialFolderLocation(IntPtr.Zero, csidl, out pidl));
            return new IdList(pidl);
        }
    }
}
