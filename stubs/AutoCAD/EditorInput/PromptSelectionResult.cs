// Stand-in for Autodesk.AutoCAD.EditorInput.PromptSelectionResult (AutoCAD .NET API, not served by any registry): the
// objects selected.
namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The result of a selection.
    /// </summary>
    public class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
            : base(status)
        {
            Value = value;
        }

        public SelectionSet Value { get; private set; }
    }
}
