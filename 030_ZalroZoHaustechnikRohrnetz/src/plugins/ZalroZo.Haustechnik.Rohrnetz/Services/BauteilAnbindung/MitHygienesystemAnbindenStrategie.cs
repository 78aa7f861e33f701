using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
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
            get { return _mindestAbstandFürDurchschleifen; }
            set { _mindestAbstandFürDurchschleifen = value; }
        }

        /// <summary>
        /// The default is 0. Because distances are never negative, the pipe is then always split,
        /// even when the split point lies at an end.
        /// </summary>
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
            // Durchgeschleift wird nur, wenn zu beiden Enden des Rohrs der Mindestabstand bleibt.
            Point3d trennPunkt = anzubindendesRohr.GetClosestPoint(anzubindenderAnschluss.VerbindungsPunkt);
            // Example: a pipe 3 m long with a minimum of 0.5 m. A closest point at 0.3 m does not
            // split the pipe, while one at 1.2 m splits it into 0–1.2 and 1.2–3.
            if (trennPunkt.DistanceTo(anzubindendesRohr.StartPoint) < MindestAbstandFürDurchschleifen || trennPunkt.DistanceTo(anzubindendesRohr.EndPoint) < MindestAbstandFürDurchschleifen)
            {
                return VerbindeMitStichleitungWennNötig(anzubindenderAnschluss, anzubindendesRohr, cadDocument);
            }

            // Das Rohr endet am Anschluss, der Rest des Rohrs beginnt dort.
            var restLeitung = new CadLine(anzubindendesRohr.LayerID, trennPunkt, anzubindendesRohr.EndPoint);
            anzubindendesRohr.RohrsegmentCad.EndPoint = trennPunkt;
            cadDocument.ModelSpace.AddGraphicObject(restLeitung);
            anzubindenderAnschluss.BeschreiberAnschlusspunkt.RohrnetzConnection = new RohrnetzConnection();
            // The rest segment is returned, not the shortened original.
            return (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(restLeitung);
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
            Point3d rohrPunkt = anzubindendesRohr.GetClosestPoint(anzubindenderAnschluss.VerbindungsPunkt);
            // When the connection point already lies on the pipe, no line is drawn and the pipe
            // itself is returned.
            return rohrPunkt.IsEqualTo(anzubindenderAnschluss.VerbindungsPunkt)
                ? anzubindendesRohr
                : ZeichneAnbindungsleitung(anzubindenderAnschluss, anzubindendesRohr, cadDocument, rohrPunkt);
        }
    }
}
