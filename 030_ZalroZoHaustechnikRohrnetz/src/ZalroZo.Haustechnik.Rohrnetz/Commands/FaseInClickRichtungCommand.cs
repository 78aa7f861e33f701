namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System.Collections.Generic;
    using System.Linq;

    using ZalroZo.EntityModel.Commands;
    using ZalroZo.EntityModel.Entities.MarkerEntities;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine;

    using Teigha.Geometry;

    /// <summary>
    /// Chamfers the junction where a connecting pipe meets a collecting pipe, on the side the user
    /// clicked. GetUserInput collects the two pipes and the click, and ExecuteNonInteractive
    /// changes the geometry.
    /// </summary>
    internal class FaseInClickRichtungCommand : CadEntityCommand
    {
        /// <summary>
        ///     Legt einen neuen Befehl an.
        /// </summary>
        public FaseInClickRichtungCommand()
        {
        }

        /// <summary>
        ///     Startet die Durchführung des Befehls als erstes Remote Command und damit auf dem zentralen Server der Applikation.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            this._layerId = this._anzuschliessendeLeitungCadLine.LayerID;
            this._intersectionPoint = this._selectedSammelleitung.LineSegment.GetIntersectionPoint(this._anzuschliessendeLeitungCadLine.LineSegment, true);
            // Null both when the two lines have no intersection and when the projected click falls
            // on it. In either case there is no direction, so nothing in the drawing is changed.
            if (this.GetDirectionIntersectionPointToClickpointSammelleitung(this._intersectionPoint) == null)
            {
                return;
            }

            // The chamfer length is the distance from the intersection to the projected click. A
            // click projecting 0.5 from the corner trims the connecting pipe by 0.5 and splits the
            // collecting pipe 0.5 from the corner.
            this.TrimFreiesEnde(this._intersectionPoint.Value, this._nearestPointOnSammelleitung);
            this.AddMarkerFliessrichtung();
        }

        /// <summary>
        ///     Kürzt das freie Ende der anzuschließenden Leitung vor dem Schnittpunkt um die Länge der Fase und verbindet es
        ///     schräg mit dem Fasenpunkt auf der Sammelleitung, die dort geteilt wird.
        /// </summary>
        private void TrimFreiesEnde(Point3d intersectionPoint, Point3d intersectionPointFaseSammelleitung)
        {
            var leitung = this._anzuschliessendeLeitungCadLine;
            // The end nearer the intersection is the free end. The direction runs from the
            // intersection towards the far end, so the new end stays on the pipe. Example: pipe
            // (0,0)-(10,0), intersection (1,0), length 0.5 gives a new start at (1.5,0).
            bool startIstFrei = leitung.StartPoint.DistanceTo(intersectionPoint) < leitung.EndPoint.DistanceTo(intersectionPoint);
            var richtung = GetDirectionIntersectionpointToClickPointAnzuschliessendeLeitung(startIstFrei ? leitung.EndPoint : leitung.StartPoint, intersectionPoint);
            var fasePunkt = intersectionPoint + richtung.Value * intersectionPoint.DistanceTo(intersectionPointFaseSammelleitung);
            if (startIstFrei)
            {
                leitung.StartPoint = fasePunkt;
            }
            else
            {
                leitung.EndPoint = fasePunkt;
            }

            // The first part of the split is kept for the marker. If the split yields no parts,
            // the original line is kept.
            this._sammelleitungCadLine = this.SplitLine(this._selectedSammelleitung, intersectionPointFaseSammelleitung).FirstOrDefault() ?? this._selectedSammelleitung;
            // The chamfer takes the layer of the connecting pipe, read at the start of
            // ExecuteNonInteractive.
            var fase = new CadLine(this._layerId, fasePunkt, intersectionPointFaseSammelleitung);
            this.CadDocument.ModelSpace.AddGraphicObject(fase);
            StudioCadUtilities.CreateEntityFromCad(fase);
        }

        /// <summary>
        ///     Ermöglicht die Interaktion mit dem Anwender, bevor die Durchführung des Befehls an die Applikationsserver
        ///     übergeben wird.
        /// </summary>
        /// <param name="cancel">
        ///     Wert, der in der überschriebenen Methode abgefragt werden kann, um einen Befehlsabbruch
        ///     herbeizuführen.
        /// </param>
        public override void GetUserInput(ref bool cancel)
        {
            // Ausgewählt sind die Sammelleitung und danach die anzuschließende Leitung; der Klick auf die Sammelleitung gibt
            // die Richtung (und die Länge) der Fase vor.
            List<RohrsegmentEntity> leitungen = this.Selector.SelectEntities<RohrsegmentEntity>("Sammelleitung und anzuschließende Leitung wählen:").ToList();
            // The click is only asked for when exactly two pipes are selected. Any other count
            // cancels.
            PointCursor klick = leitungen.Count == 2 ? this.GetPoint("Richtung der Fase auf der Sammelleitung wählen:") : null;
            cancel = klick == null;
            if (cancel)
            {
                return;
            }

            // Selection order matters: the first pipe is the collecting pipe and the second is the
            // connecting pipe.
            this._selectedSammelleitung = leitungen[0].RohrsegmentCad;
            this._anzuschliessendeLeitungCadLine = leitungen[1].RohrsegmentCad;
            this._nearestPointOnSammelleitung = this._selectedSammelleitung.LineSegment.GetClosestPointTo(klick.CachedPoint);
        }

        /// <summary>
        ///     Teilt die Leitung am Punkt; die Teile ersetzen sie in der Zeichnung.
        /// </summary>
        private IEnumerable<CadLine> SplitLine(CadLine line, Point3d pointOnLine)
        {
            CadLine[] teile = new LinieAufteiler().Split(line, new[] { pointOnLine });
            // The line is removed only when parts replace it, so the drawing never loses it
            // without a replacement.
            if (teile.Length > 0)
            {
                this.CadDocument.ModelSpace.Remove(line);
            }

            return teile;
        }

        private Vector3d? GetDirectionIntersectionPointToClickpointSammelleitung(Point3d? intersectionPoint)
        {
            return GetDirectionIntersectionpointToClickPointAnzuschliessendeLeitung(this._nearestPointOnSammelleitung, intersectionPoint);
        }

        private static Vector3d? GetDirectionIntersectionpointToClickPointAnzuschliessendeLeitung(Point3d nearestPointOnAnzuschliessenderLeitung, Point3d? intersectionPoint)
        {
            // Returns a unit vector. It is null when there is no point or when both points
            // coincide, because a zero vector has no direction.
            return intersectionPoint == null || intersectionPoint.Value.IsEqualTo(nearestPointOnAnzuschliessenderLeitung)
                ? (Vector3d?)null
                : intersectionPoint.Value.GetVectorTo(nearestPointOnAnzuschliessenderLeitung).GetNormal();
        }

        /// <summary>
        ///     Markiert den Schnittpunkt auf der Sammelleitung, von dem aus die Leitung in Klickrichtung fließt.
        /// </summary>
        private void AddMarkerFliessrichtung()
        {
            // The marker sits on the corner itself, not on the chamfer point. A line without a
            // handle gives a marker without an owner.
            this._marker = new PositionMarkerEntity(this._sammelleitungCadLine.Handle == null ? null : this._sammelleitungCadLine.Handle.Value, this._intersectionPoint.Value);
            this._marker.Draw();
        }

        /// <summary>
        ///     Wird beim Beenden des Befehls aufgerufen.
        /// </summary>
        public override void OnTerminatingCommand()
        {
            // Null when ExecuteNonInteractive returned early. Otherwise the marker is visible only
            // until the command ends.
            if (this._marker != null)
            {
                this._marker.Erase();
            }
        }

        private CadLine _anzuschliessendeLeitungCadLine;

        private Point3d? _intersectionPoint;

        private string _layerId;

        private PositionMarkerEntity _marker;

        private Point3d _nearestPointOnSammelleitung;

        private CadLine _sammelleitungCadLine;

        private CadLine _selectedSammelleitung;
    }
}
