// Stand-in for AutoCAD.AcadUtility (the AutoCAD type library's COM interop, not served by any registry): the command
// line's input and output.
namespace AutoCAD
{
    /// <summary>
    /// The utility object of a drawing of AutoCAD's COM interface.
    /// </summary>
    public interface AcadUtility
    {
        /// <summary>
        /// Shows the message on the command line.
        /// </summary>
        void Prompt(string Message);
    }
}
