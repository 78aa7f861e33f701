/*
 * Asks the user to pick a point in the active drawing and centers the view on it.
 */
using Teigha.Geometry;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ZoomToPoint")]
    internal class ZoomToPointCommand : CadEntityCommand
    {
        // properties

        public Point3d PointToZoom {get; private set;}

        /// <summary>
        /// Zeigt die Zeichnung um den gewählten Punkt.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            Context.CurrentDocument.ViewCenter(PointToZoom);
        }

        public override void GetUserInput(ref bool Cancel)
        {
            Point3d? punkt = Context.CurrentDocument.Editor.GetPoint("Punkt wählen");
            Cancel = !punkt.HasValue;
            // If no point was picked, GetValueOrDefault yields the default point, but the command
            // is already marked as cancelled by then.
            PointToZoom = punkt.GetValueOrDefault();
        }
    }
}
