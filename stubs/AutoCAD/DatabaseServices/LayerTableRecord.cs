// Stand-in for Autodesk.AutoCAD.DatabaseServices.LayerTableRecord (AutoCAD .NET API, not served by any registry): a
// layer with its states.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A layer of a drawing.
    /// </summary>
    public class LayerTableRecord : SymbolTableRecord
    {
        public bool IsFrozen { get; set; }

        /// <summary>
        /// Whether the layer is off (its objects are not shown).
        /// </summary>
        public bool IsOff { get; set; }

        public bool IsLocked { get; set; }
    }
}
