/*
 * Turns the user coordinate system's axes back to the world axes while keeping its origin where it
 * is.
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
    [CommandRegistration("RotateUserCoordinateSystemToZero")]
    public class BksRotateToZeroCommand : CadEntityCommand
    {
        /// <summary>
        /// Dreht das Benutzerkoordinatensystem zurück auf die Achsen des Weltkoordinatensystems; sein Ursprung bleibt.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // Mapping the world origin through the current UCS matrix gives the UCS origin in
            // world coordinates, and that point becomes the new origin.
            Point3d ursprung = Point3d.Origin.TransformBy(CadDocument.GetUcs());
            CadDocument.SetUcs(Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis, ursprung, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis));
        }
    }
}
