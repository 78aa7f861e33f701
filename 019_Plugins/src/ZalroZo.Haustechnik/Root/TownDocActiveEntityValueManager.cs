using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Verwaltet die Stammdaten, die neue Objekte einer Zeichnung bekommen (<see cref="CadDocument.ActiveStammdatenManager"/>).
    /// </summary>
    public class TownDocActiveEntityValueManager
    {
        public TownDocActiveEntityValueManager(CadDocument cadDocument)
        {
            CadDocument = cadDocument;
        }

        public CadDocument CadDocument { get; private set; }
    }
}
