// Stand-in for Autodesk.AutoCAD.EditorInput.Editor (AutoCAD .NET API, not served by any registry): the command line and
// input of a drawing. There is no drawing window here: it records that it was given the focus.
namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The editor of a drawing.
    /// </summary>
    public class Editor
    {
        /// <summary>
        /// Whether the drawing window was given the keyboard focus.
        /// </summary>
        public bool HasFocus { get; private set; }

        /// <summary>
        /// Gives the drawing window the keyboard focus.
        /// </summary>
        public void SetFocus()
        {
            HasFocus = true;
        }
    }
}
