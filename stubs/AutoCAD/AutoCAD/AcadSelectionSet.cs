// Stand-in for AutoCAD.AcadSelectionSet (the AutoCAD type library's COM interop, not served by any registry): selected
// objects, enumerated as AcadEntity.
using System.Collections;

namespace AutoCAD
{
    /// <summary>
    /// A selection set of AutoCAD's COM interface.
    /// </summary>
    public interface AcadSelectionSet : IEnumerable
    {
        int Count { get; }

        /// <summary>
        /// Empties the selection set.
        /// </summary>
        void Clear();
    }
}
