/*
 * Aligns the user coordinate system with a line picked by two points. GetUserInput stores both
 * points and their difference, and ExecuteNonInteractive puts the UCS origin at the first point
 * with its X axis along that difference and its Z axis kept as world Z.
 */
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using ZalroZo.CadApi;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("AlignUserCoordinateSystem")]
    public class BksAusrichtenCommand : CadEntityCommand
    {
        private Vector3d _lineVector;
        private Point3d _startPoint;
        private Point3d _endPoint;

        /// <summary>
        /// Lässt die Linie wählen, an der das Benutzerkoordinatensystem ausgerichtet wird: ihren Start- und Endpunkt.
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
            PointCursor start = GetPoint("Startpunkt der X-Achse wählen:");
            // The second point is asked for only if the first was picked, and a missing point of
            // either kind cancels the command.
            PointCursor ende = start == null ? null : GetNextPoint(start.CachedPoint, "Punkt auf der X-Achse wählen:");
            Cancel = ende == null;
            if (Cancel)
                return;
            _startPoint = start.CachedPoint;
            _endPoint = ende.CachedPoint;
            _lineVector = _endPoint - _startPoint;
        }

        /// <summary>
        /// Legt das Benutzerkoordinatensystem in den Startpunkt, seine X-Achse entlang der Linie.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            Vector3d xAchse = _lineVector.GetNormal();
            // Y is X turned 90° anticlockwise about Z, which keeps the system right-handed; a line
            // along +Y gives a Y axis of -X.
            Vector3d yAchse = xAchse.TransformBy(Matrix3d.Rotation(System.Math.PI / 2, Vector3d.ZAxis, Point3d.Origin));
            CadDocument.SetUcs(Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, _startPoint, xAchse, yAchse, Vector3d.ZAxis));
        }
    }
}
