using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
    public partial class MitHygienesystemAnbindenStrategie : BauteilAnbindungsStrategie
    {
        /// <summary>
        /// Abstand, den das bisher angebundene Hygienesystem in Y-Richtung in Richtung Anschluss
        /// verschoben werden soll, wenn durchgeschleift werden soll.
        /// </summary>
        public double MindestAbstandFürDurchschleifen
        {
            get { return 0; }
            set { }
        }

        private double _mindestAbstandFürDurchschleifen;

        /// <summary>
        ///   Baut eine <see cref="Entities.BauteilAnbindung"/> für einen Hygienesystem-Anschluss.
        /// </summary>
        /// <param name="anzubindenderAnschluss">Der anzubindende Anschluss</param>
        /// <param name="anzubindendesRohr">Das anzubindende Rohr</param>
        /// <param name="cadDocument">CAD-Zeichnung, in der die Anbindung erstellt werden soll.</param>
        /// <returns></returns>
        /// <remarks>
        /// Der Anschlusspunkt liegt auf der Mittelachse des Rohrs.
        /// Abhängig von <see cref="ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung.BauteilAnbindungsOptionen.Durchschleifen"/>
        /// wird das Rohr gesplittet.
        /// </remarks>
        public override RohrsegmentEntity ErstelleAnbindung(CadEntityConnection anzubindenderAnschluss,
            RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument)
        {
            return null;
        }

        /// <summary>
        /// Baut falls nötig eine Stichleitung auf dem Hygienesystem
        /// </summary>
        /// <param name="anzubindenderAnschluss"></param>
        /// <param name="anzubindendesRohr"></param>
        /// <param name="cadDocument"></param>
        /// <returns></returns>
        /// <remarks>Gibt das Rohr zurück zu dem die Temperaturleitung gemacht werden muss.
        /// Leitung ist interne Notation für die Bauteilverbindung bezüglich einem Hygiene-System
        /// Da kann auch auf der anderen Seite noch etwas hängen, was wir nicht sehen. 
        /// Darum muss man die Stichleitung nicht schön machen. 
        /// In dem Fall wenn es will dann macht es sichtbares Rohr.
        /// </remarks>
        protected RohrsegmentEntity VerbindeMitStichleitungWennNötig(CadEntityConnection anzubindenderAnschluss,
            RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument)
        {
            return null;
        }
    }
}
