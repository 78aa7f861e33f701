using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using Teigha.DatabaseServices;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
    public class MitStichleitungAnbindenStrategie : BauteilAnbindungsStrategie
    {
        /// <summary>
        /// Baut eine sichtbare Stichleitung für einen Bauteil
        /// </summary>
        /// <param name="anzubindenderAnschluss">Der Anschluss der angebunden werden soll</param>
        /// <param name="anzubindendesRohr">Das Rohr an das der Anschluss angebunden werden soll</param>
        /// <param name="cadDocument">CAD-Zeichnung, in der die Anbindung erstellt werden soll.</param>
        /// <returns>Das erstellte Rohr</returns>
        public override RohrsegmentEntity ErstelleAnbindung(CadEntityConnection anzubindenderAnschluss,
            RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument)
        {
            // Unlike the hygiene strategy, this always draws a connecting line to the closest
            // point on the pipe and never splits the pipe.
            return ZeichneAnbindungsleitung(anzubindenderAnschluss, anzubindendesRohr, cadDocument, anzubindendesRohr.GetClosestPoint(anzubindenderAnschluss.VerbindungsPunkt));
        }
    }
}
