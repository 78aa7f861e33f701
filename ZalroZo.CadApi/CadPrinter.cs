namespace ZalroZo.CadApi
{
    /// <summary>
    /// Druckt die Zeichnung einer CAD-Anwendung, mit oder ohne Druckdialog.
    /// </summary>
    public abstract class CadPrinter
    {
        public abstract void ShowPrintDialog();

        public abstract void PrintWithoutDialog();
    }
}
