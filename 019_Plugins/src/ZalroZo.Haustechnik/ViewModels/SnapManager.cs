using ZalroZo.Haustechnik.Services.ErrorLogging;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Der Fangmodus der Werkzeugleiste der Haustechnik (Punkte beim Zeichnen auf Objekte fangen); seine Fehler meldet er
    /// dem Fehlerprotokoll.
    /// </summary>
    public class SnapManager
    {
        public SnapManager(ErrorLogger errorLogger)
        {
            ErrorLogger = errorLogger;
        }

        public ErrorLogger ErrorLogger { get; private set; }
    }
}
