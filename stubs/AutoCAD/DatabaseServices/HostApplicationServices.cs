// Stand-in for Autodesk.AutoCAD.DatabaseServices.HostApplicationServices (AutoCAD .NET API, not served by any registry):
// the database AutoCAD works on, the one of the active drawing (see DocumentCollection.MdiActiveDocument).
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The services of the host application to its databases.
    /// </summary>
    public static class HostApplicationServices
    {
        /// <summary>
        /// The database AutoCAD works on: the one of the active drawing.
        /// </summary>
        public static Database WorkingDatabase { get; set; }
    }
}
