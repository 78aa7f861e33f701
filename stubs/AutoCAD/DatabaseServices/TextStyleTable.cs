// Stand-in for Autodesk.AutoCAD.DatabaseServices.TextStyleTable (AutoCAD .NET API, not served by any registry): the table of
// the text styles of a database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The table of the text styles of a database.
    /// </summary>
    public class TextStyleTable : SymbolTable
    {
    }
}
