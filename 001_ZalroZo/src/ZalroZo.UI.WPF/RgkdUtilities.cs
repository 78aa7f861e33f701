using System.IO;

namespace ZalroZo.UI.WPF
{
    /// <summary>
    /// Prüfungen für Namen, die der Benutzer eingibt.
    /// </summary>
    internal static class RgkdUtilities
    {
        /// <summary>
        /// Ein Projektname ist gültig, wenn er nicht leer ist und als Dateiname taugt.
        /// </summary>
        public static bool ValidateProjectName(string name)
        {
            string fileName = Path.GetFileName(name);
            return !string.IsNullOrWhiteSpace(fileName) && fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
