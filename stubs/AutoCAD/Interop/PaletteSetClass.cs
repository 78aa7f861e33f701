// Stand-in for Autodesk.AutoCAD.Interop.PaletteSetClass (AutoCAD's COM interop, not served by any registry): a set of
// tool palettes. The provider only creates it, so it has no members.
namespace Autodesk.AutoCAD.Interop
{
    /// <summary>
    /// A set of AutoCAD tool palettes.
    /// </summary>
    public class PaletteSetClass
    {
    }
}
