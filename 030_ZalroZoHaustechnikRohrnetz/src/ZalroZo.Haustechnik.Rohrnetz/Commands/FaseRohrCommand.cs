namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel.Commands;
    using ZalroZo.Haustechnik.Entities;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using ZalroZo.Haustechnik.Rohrnetz.Trajectory;
    using ZalroZo.CadApi.GraphicPrimitives;

    using Teigha.Geometry;
    using ZalroZo.CadApi.Authoring;


    /// <summary>
    /// Chamfers the corner between two pipes: both are trimmed back from the corner by the chamfer
    /// length and their new ends are joined by a new line.
    /// </summary>
    public class FaseRohrCommand : CadEntityCommand
    {
        /// <summary>
        ///     Ruft den Wert ab, der angibt, ob dieser Befehl mehrere Fasen erzeugen kann. Andernfalls wird nur die erste Fase
        ///     erzeugt.
        /// </summary>
        public bool MehrfachFasen
        {
            get => true;
            set => this._mehrfachFasen = value;
        }

        public RohrsegmentEntity Rohr1 { get; set; }

        public RohrsegmentEntity Rohr2 { get; set; }

        /// <summary>
        ///     Startet die Durchführung des Befehls als erstes Remote Command und damit auf dem zentralen Server der Applikation.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // Das zweite Rohr ist, wenn nicht vorgegeben, das Rohr, das an einem Ende des ersten anschließt.
            Point3d[] enden1 = { this.Rohr1.StartPoint, this.Rohr1.EndPoint };
            // Without a given Rohr2, the first other pipe is taken whose start or end coincides
            // with either end of Rohr1. If there is none, nothing changes.
            this.Rohr2 = this.Rohr2 ?? this.CadDocument.Entities.Find<RohrsegmentEntity>()
                .FirstOrDefault(rohr => rohr != this.Rohr1 && enden1.Any(ende => ende.IsEqualTo(rohr.StartPoint) || ende.IsEqualTo(rohr.EndPoint)));
            if (this.Rohr2 == null)
            {
                return;
            }

            // Set here because OnStartingCommand clears both lines.
            this._zuFasendeLine1 = this.Rohr1.RohrsegmentCad;
            this._zuFasendeLine2 = this.Rohr2.RohrsegmentCad;
            this.ErstelleFaseRohrWennNötig();
        }

        /// <summary>
        ///     Ermöglicht die Interaktion mit dem Anwender, bevor die Durchführung des Befehls an die Applikationsserver
        ///     übergeben wird.
        /// </summary>
        /// <param name="Cancel">
        ///     Wert, der in der überschriebenen Methode abgefragt werden kann, um einen Befehlsabbruch
        ///     herbeizuführen.
        /// </param>
        public override void GetUserInput(ref bool Cancel)
        {
            ////Erste Rohr selektieren
            ////an dem gerundet werden soll
            var cursor = this.GetPoint("Bitte Rundungsmittelpunkt oder Wert für Radius eingeben:");
            if (cursor == null)
            {
                Cancel = true;
                return;
            }

            // There are two input forms. A click gives the length as the distance between the
            // cursor point and the click. Typed input uses the X value, so typing 0.25 gives a
            // length of 0.25.
            if (cursor.ClickPoint != null)
            {
                this._singleFaseLength = cursor.CachedPoint.DistanceTo(cursor.ClickPoint.Value);
                // A zero or negative length cancels the command.
                if (!this.IsValidFaseLength())
                {
                    this.StatusBar = "Abbruch: Fase ist keine valide Fase";
                    Cancel = true;
                    return;
                }
            }
            else
            {
                this._singleFaseLength = cursor.CachedPoint.X;
                if (!this.IsValidFaseLength())
                {
                    this.StatusBar = "Abbruch: Fase ist keine valide Fase";
                    Cancel = true;
                    return;
                }
            }

            var pickResult = this.QueryForEntity("Bitte Target im Standzug auswählen");
            if (pickResult == null)
            {
                this.StatusBar = "Abbruch: Keine Line im Standzug selektiert";
                Cancel = true;
                return;
            }

            // Only a pipe segment is accepted as Rohr1; Rohr2 is looked up at execution.
            if (pickResult is RohrsegmentEntity)
            {
                this.Rohr1 = (RohrsegmentEntity)pickResult;
            }
            else
            {
                this.StatusBar = "Abbruch: Kein Rohr im Standzug selektiert";
                Cancel = true;
                return;
            }

            this.StatusBar = "Fase wird eingefügt";

            cursor.RemoveDuringExecuteDeserialized();

            var command = this.Clone();
            // Execution is not started here; the command is handed over to deferred processing
            // instead.
            this.CommandService.DeferCommandProcessing(command);
        }

        /// <summary>
        ///     Führt die durch diesen Befehl definierte Aktion beim Start dieses Befehls aus.
        /// </summary>
        public override void OnStartingCommand()
        {
            // Clears the lines so an instance that is reused does not keep lines from an earlier
            // run.
            this._zuFasendeLine1 = null;
            this._zuFasendeLine2 = null;
        }

        /// <summary>
        ///     Kürzt das Rohr, falls nötig.
        /// </summary>
        /// <param name="rohr">Das Rohr</param>
        /// <param name="selectedPoint">Der SelectPoint</param>
        /// <param name="intersectionPoint">Der Schnittpunkt</param>
        private void KürzeRohrWennNötig(CadLine rohr, Point3d? selectedPoint, Point3d intersectionPoint)
        {
            // Der intersectionPoint ermittlet sich anhand des Tangenten-Schnittpunkts dahinter
            // Falls noch ein Standzugpunkt hinter der Tangente existiert, wird dieser entfernt
            var pointsBehind = rohr.Koordinaten.PruneBehind(intersectionPoint, 1).ToArray();
            intersectionPoint = pointsBehind.Length > 0 ? pointsBehind.First() : intersectionPoint;

            if (selectedPoint == null)
            {
                return;
            }

            // Wenn an der zu faenden Stelle bereits ein Stützpunkt besteht, 
            // brauchen wir den Ersten standzusatzpunkt der Leitung nehmen.
            var hasIntersectionPointEqualBackTangent = pointsBehind.Length == 0;

            // Füge einen Stützpunkt bei selectPoint ein.
            // Tauscht die Rohrlinie ggf. gegen ein neues CadElement aus, wenn die Leitung durch das Hinzufügen 
            // des Stützpunktes nicht aus einem Linienzug besteht. Entsprechende Symbole werden ggf. gelöscht.
            var trajektorie = new RohrsegmentEntityTrajektorie(rohr, 1);
            var stuetzpunktKonstruktionsparameter = new Konstruktionsparameter(selectedPoint.Value);
            trajektorie.AddStuetzpunkt(stuetzpunktKonstruktionsparameter);

            // Lösche die erste Leitung als die zweite Leitung, 
            // falls die Rohrleitung nur 2 Stützpunkte besitzt und einen Stützpunkt hinter intersectionPoint besitzt                                
            if (trajektorie.Trajektorie.Kanten.Count() == 2 && !hasIntersectionPointEqualBackTangent)
            {
                var backTangent = ((LinearEdge)rohr.ParentGeometryCompound.Edges.First()).Vector.DirectionBackwards;
                if (backTangent != null && backTangent.Angle.IsLessThanOrAlmostEqual(GeometryTolerance.DirectionAngleTolerance))
                {
                    rohr.RemoveAndMarkForRemove();
                    this._zuFasendeLine1 = null;
                    if (this._zuFasendeLine2 != null)
                    {
                        this._zuFasendeLine2.Color = this.Rohr2.Color;
                    }
                }
            }
            else
            {
                // Die erste Leitung wird entfernt, falls die Rohrleitung den gleichen Wert 
                // in der Lange / Hohe und Lage besitzt wie der Stützpunkt selectPoint
                var firstRohrsegment = RohrsegmentEntity.Create(rohr.ParentComputerFileId, rohr.ID, CadTransactionHelper.BlockTransactionType.Transient);
                var rohrMittlereHöhe = (firstRohrsegment.Hoehe + firstRohrsegment.Laenge / 2) - firstRohrsegment.Lage;
                if (rohrMittlereHöhe.IsEqualTo(selectedPoint.Value.X))
                {
                    rohr.RemoveAndMarkForRemove();
                    this._zuFasendeLine1 = null;
                    if (this._zuFasendeLine2 != null)
                    {
                        this._zuFasendeLine2.Color = this.Rohr2.Color;
                    }
                }
            }

            trajektorie.RefreshStuetzpunkte();
            trajektorie.Dispose();
        }

        /// <summary>
        ///     Kürzt das Rohr an der Ecke der beiden Rohre (dem Schnittpunkt ihrer Geraden) um die Fasenlänge.
        /// </summary>
        private void KürzeRohrFürFase(CadLine rohr)
        {
            // Only called after ErstelleFaseRohrWennNötig has found a corner, so Value is set.
            Point3d ecke = this._zuFasendeLine1.LineSegment.GetIntersectionPoint(this._zuFasendeLine2.LineSegment, true).Value;
            bool startAnEcke = rohr.StartPoint.DistanceTo(ecke) < rohr.EndPoint.DistanceTo(ecke);
            // The end nearer the corner moves towards the far end by the chamfer length. Example:
            // pipe (0,0)-(0,10) with its corner at (0,0) and length 2 gets a new start at (0,2).
            Point3d fasenPunkt = ecke + ecke.GetVectorTo(startAnEcke ? rohr.EndPoint : rohr.StartPoint).GetNormal() * this._singleFaseLength;
            if (startAnEcke)
            {
                rohr.StartPoint = fasenPunkt;
            }
            else
            {
                rohr.EndPoint = fasenPunkt;
            }
        }

        /// <summary>
        ///     Fast die Ecke der beiden Rohre: beide werden gekürzt und ihre gekürzten Enden durch ein Rohr verbunden. Rohre in
        ///     einer Flucht haben keine Ecke.
        /// </summary>
        private void ErstelleFaseRohrWennNötig()
        {
            Point3d? ecke = this._zuFasendeLine1.LineSegment.GetIntersectionPoint(this._zuFasendeLine2.LineSegment, true);
            // Null when the lines do not meet, for example pipes in one line. Neither pipe is
            // trimmed in that case.
            if (ecke == null)
            {
                return;
            }

            this.KürzeRohrFürFase(this._zuFasendeLine1);
            this.KürzeRohrFürFase(this._zuFasendeLine2);
            // After trimming, each pipe's end nearest the corner is its chamfer point. Pipes along
            // the x and y axes from (0,0) with length 2 are joined from (2,0) to (0,2).
            Point3d[] fasenPunkte = new[] { this._zuFasendeLine1, this._zuFasendeLine2 }
                .Select(rohr => rohr.StartPoint.DistanceTo(ecke.Value) < rohr.EndPoint.DistanceTo(ecke.Value) ? rohr.StartPoint : rohr.EndPoint).ToArray();
            var faseRohr = new CadLine(this._zuFasendeLine1.LayerID, fasenPunkte[0], fasenPunkte[1]);
            this.CadDocument.ModelSpace.AddGraphicObject(faseRohr);
            StudioCadUtilities.CreateEntityFromCad(faseRohr);
        }

        /// <summary>
        ///     Prüft, ob die eingegebene Fasenlänge gültig ist.
        /// </summary>
        /// <returns>Gibt true fuer eine valide Fasenlaenge, false sonst</returns>
        private bool IsValidFaseLength()
        {
            // Must be strictly positive; zero is rejected.
            return this._singleFaseLength > 0;
        }

        private double _singleFaseLength;

        private CadLine _zuFasendeLine1;
        private CadLine _zuFasendeLine2;
        private bool _mehrfachFasen;
    }
}
