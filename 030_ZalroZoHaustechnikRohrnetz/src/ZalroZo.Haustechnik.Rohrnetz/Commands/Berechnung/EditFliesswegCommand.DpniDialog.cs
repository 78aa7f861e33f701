using Talrovel.Interface.DPNI;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    public partial class EditFliesswegCommand
    {
        /// <summary>
        /// Wird aufgerufen, wenn der Dialog der Rohrnetzberechnung die Bearbeitung beendet hat: der Befehl schließt ihn.
        /// </summary>
        protected void DpniDialog_EditFinished(DpniDialog dialog)
        {
            // Virtual call. It clears the dialog field, so the next GetUserInput opens a new
            // dialog.
            CloseDpniDialog();
        }
    }
}
