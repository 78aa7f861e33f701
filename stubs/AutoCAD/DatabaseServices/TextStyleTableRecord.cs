// Stand-in for Autodesk.AutoCAD.DatabaseServices.TextStyleTableRecord (AutoCAD .NET API, not served by any registry): a
// text style with its font file and fixed text height.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A text style of a drawing.
    /// </summary>
    public class TextStyleTableRecord : SymbolTableRecord
    {
        /// <summary>
        /// The font file (a shape font or a TrueType font).
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The fixed text height; 0 when the height is asked for each text.
        /// </summary>
        public double TextSize { get; set; }
    }
}
