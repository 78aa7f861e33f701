// Stand-in for Autodesk.AutoCAD.DatabaseServices.LayerTable (AutoCAD .NET API, not served by any registry): the table of
// the layers of a database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The table of the layers of a database.
    /// </summary>
    public class LayerTable : SymbolTable
    {
    }
}
