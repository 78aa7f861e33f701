// Stand-in for Autodesk.AutoCAD.DatabaseServices.OpenMode (AutoCAD .NET API, not served by any registry).
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// How a transaction opens an object.
    /// </summary>
    public enum OpenMode
    {
        ForRead,
        ForWrite,
        ForNotify,
    }
}
