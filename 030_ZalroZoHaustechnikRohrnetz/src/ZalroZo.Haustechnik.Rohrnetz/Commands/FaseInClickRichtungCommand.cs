namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System.Collections.Generic;

    using ZalroZo.EntityModel.Commands;
    using ZalroZo.EntityModel.Entities.MarkerEntities;
    using ZalroZo.CadApi.GraphicPrimitives;

    using Teigha.Geometry;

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
        }

        private void TrimFreiesEnde(Point3d intersectionPoint, Point3d intersectionPointFaseSammelleitung)
        {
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
        }

        private IEnumerable<CadLine> SplitLine(CadLine line, Point3d pointOnLine)
        {
            return null;
        }

        private Vector3d? GetDirectionIntersectionPointToClickpointSammelleitung(Point3d? intersectionPoint)
        {
            return null;
        }

        private static Vector3d? GetDirectionIntersectionpointToClickPointAnzuschliessendeLeitung(Point3d nearestPointOnAnzuschliessenderLeitung, Point3d? intersectionPoint)
        {
            return null;
        }

        private void AddMarkerFliessrichtung()
        {
        }

        /// <summary>
        ///     Wird beim Beenden des Befehls aufgerufen.
        /// </summary>
        public override void OnTerminatingCommand()
        {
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
