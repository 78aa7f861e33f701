// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTable (AutoCAD .NET API, not served by any registry): the table of
// the block definitions (with model and paper space) of a database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The table of the block definitions (with model and paper space) of a database.
    /// </summary>
    public class BlockTable : SymbolTable
    {
    }
}
