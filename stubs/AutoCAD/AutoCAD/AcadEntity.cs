// Stand-in for AutoCAD.AcadEntity (the AutoCAD type library's COM interop, not served by any registry): a graphic
// object as AutoCAD's COM interface shows it.
namespace AutoCAD
{
    /// <summary>
    /// A graphic object of AutoCAD's COM interface.
    /// </summary>
    public interface AcadEntity
    {
        string Handle { get; }

        void Highlight(bool HighlightFlag);

        /// <summary>
        /// The corners of the box around the object, as arrays of three doubles.
        /// </summary>
        void GetBoundingBox(out object MinPoint, out object MaxPoint);
    }
}
