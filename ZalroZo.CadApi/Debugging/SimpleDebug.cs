using System.Diagnostics;

namespace ZalroZo.CadApi.Debugging
{
    /// <summary>
    /// Zeigt Geometrie zur Fehlersuche. Ohne Zeichenfläche wird sie in das Ablaufprotokoll geschrieben.
    /// </summary>
    public static class SimpleDebug
    {
        public static void VisualizeGeometry(object geometry, bool temporary, int colorIndex)
        {
            Trace.WriteLine(string.Format("SimpleDebug: {0} (Farbe {1}{2})", geometry, colorIndex, temporary ? ", vorläufig" : string.Empty));
        }
    }
}
