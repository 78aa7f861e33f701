using System.IO;

namespace ZalroZo.Engine.ResolvedDialogs
{
    /// <summary>
    /// Zeigt einen RTF-Text mit "Nicht mehr anzeigen" an; der Schlüssel merkt sich die Wahl des Benutzers.
    /// </summary>
    public interface IRtfViewerDialog
    {
        void ShowRtfViewerDialog(string dialogKey, Stream rtfStream);

        void ShowRtfViewerDialog(string dialogKey, string filename);

        void ShowRtfViewerDialog(string dialogKey, string assemblyName, string filename);
    }
}
