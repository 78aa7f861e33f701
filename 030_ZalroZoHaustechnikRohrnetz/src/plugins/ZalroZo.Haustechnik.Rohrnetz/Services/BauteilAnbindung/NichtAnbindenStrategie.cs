using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
    public class NichtAnbindenStrategie : BauteilAnbindungsStrategie
    {
        /// <summary>
        /// Es soll keine Anbindung erzeugt werden.
        /// </summary>
        /// <param name="anzubindenderAnschluss">Anzubindender Anschluss</param>
        /// <param name="anzubindendesRohr">Anzubindendes Rohr</param>
        /// <param name="cadDocument">Cad-Zeichnung in der die Anbindung erstellt werden soll.</param>
        /// <returns>Null, weil keine Anbindung erstellt wird.</returns>
        public override RohrsegmentEntity ErstelleAnbindung(CadEntityConnection anzubindenderAnschluss,
            RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument)
        {
            // The result is null for every input, and none of the arguments are read.
            return null;
        }
    }
}
