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

            if (cursor.ClickPoint != null)
            {
                this._singleFaseLength = cursor.CachedPoint.DistanceTo(cursor.ClickPoint.Value);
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
            }

            var pickResult = this.QueryForEntity("Bitte Target im Standzug auswählen");
            if (pickResult == null)
            {
                this.StatusBar = "Abbruch: Keine Line im Standzug selektiert";
                Cancel = true;
                return;
            }

            if (pickResult is RohrsegmentEntity)
            {
                this.Rohr1 = (RohrsegmentEntity)pickResult;
            }

            this.StatusBar = "Fase wird eingefügt";

            cursor.RemoveDuringExecuteDeserialized();

            var command = this.Clone();
            this.CommandService.DeferCommandProcessing(command);
        }

        /// <summary>
        ///     Führt die durch diesen Befehl definierte Aktion beim Start dieses Befehls aus.
        /// </summary>
        public override void OnStartingCommand()
        {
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

        private void KürzeRohrFürFase(CadLine rohr)
        {
        }

        private void ErstelleFaseRohrWennNötig()
        {
        }

        /// <summary>
        ///     Prüft, ob die eingegebene Fasenlänge gültig ist.
        /// </summary>
        /// <returns>Gibt true fuer eine valide Fasenlaenge, false sonst</returns>
        private bool IsValidFaseLength()
        {
            return this._singleFaseLength > 0;
        }

        private double _singleFaseLength;

        private CadLine _zuFasendeLine1;
        private CadLine _zuFasendeLine2;
        private bool _mehrfachFasen;
    }
}
