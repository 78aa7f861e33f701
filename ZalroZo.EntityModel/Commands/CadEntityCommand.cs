using ZalroZo.CadApi.Commands;

namespace ZalroZo.EntityModel.Commands
{
    /// <summary>
    /// Basisklasse der Befehle, die Objekte einer Zeichnung bearbeiten.
    /// </summary>
    public abstract class CadEntityCommand : CadApiCommand
    {
        /// <summary>
        /// Ein Befehl, der keine eigene Ausführung hat, ändert nichts.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
        }
    }
}
