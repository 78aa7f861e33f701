// Stand-in for Autodesk.AutoCAD.EditorInput.PromptSelectionOptions (AutoCAD .NET API, not served by any registry): the
// message of a selection and whether one pick ends it.
namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The options of a selection.
    /// </summary>
    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; }

        /// <summary>
        /// Whether the selection ends after one pick.
        /// </summary>
        public bool SingleOnly { get; set; }
    }
}
