// Stand-in for Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord (AutoCAD .NET API, not served by any registry): a
// named record of a table.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A named record of a symbol table.
    /// </summary>
    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }
}
