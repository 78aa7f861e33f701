/*
 * Thin wrappers over File.Copy and File.Delete; their exceptions pass to the caller unchanged.
 */
using System.IO;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// File operations of the toolbar framework.
    /// </summary>
    internal static class FileUtil
    {
        public static void CopyFile(string sourceFileName, string destFileName, bool overwrite)
        {
            File.Copy(sourceFileName, destFileName, overwrite);
        }

        public static void DeleteFile(string path)
        {
            // A missing file is no error for File.Delete.
            File.Delete(path);
        }
    }
}
