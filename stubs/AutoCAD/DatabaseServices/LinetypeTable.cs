// Stand-in for Autodesk.AutoCAD.DatabaseServices.LinetypeTable (AutoCAD .NET API, not served by any registry): the table of
// the line types of a database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The table of the line types of a database.
    /// </summary>
    public class LinetypeTable : SymbolTable
    {
    }
}
