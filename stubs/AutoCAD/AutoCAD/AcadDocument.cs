// Stand-in for AutoCAD.AcadDocument (the AutoCAD type library's COM interop, not served by any registry): a drawing as
// AutoCAD's COM interface shows it. The provider only holds it, so it has no members.
namespace AutoCAD
{
    /// <summary>
    /// A drawing of AutoCAD's COM interface.
    /// </summary>
    public interface AcadDocument
    {
    }
}
