using System.IO;
using System.Linq;

namespace ZalroZo.UI.WPF
{
    /// <summary>
    /// Hilfsfunktionen für Verzeichnispfade.
    /// </summary>
    internal static class PathHelper
    {
        /// <summary>
        /// Der vollständige Pfad des Verzeichnisses mit abschließendem Trennzeichen, oder eine leere Zeichenfolge,
        /// wenn es kein vorhandenes Verzeichnis ist.
        /// </summary>
        public static string ValidatePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                return string.Empty;
            }
            string fullPath = Path.GetFullPath(path);
            return fullPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? fullPath : fullPath + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Das Stammverzeichnis (z.B. "C:\") und die Namen der Verzeichnisse im Pfad.
        /// </summary>
        public static string[] FolderNamesInPath(string path)
        {
            string root = Path.GetPathRoot(path);
            string[] folders = path.Substring(root.Length).Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, System.StringSplitOptions.RemoveEmptyEntries);
            return new[] { root }.Concat(folders).ToArray();
        }
    }
}
