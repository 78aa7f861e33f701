// Stand-in for Autodesk.AutoCAD.EditorInput.PromptResult (AutoCAD .NET API, not served by any registry): how a prompt
// to the user ended.
namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The result of a prompt to the user.
    /// </summary>
    public class PromptResult
    {
        /// <summary>
        /// StringResult is always null here; AutoCAD fills it with the typed text.
        /// </summary>
        internal PromptResult(PromptStatus status)
        {
            Status = status;
        }

        public PromptStatus Status { get; private set; }

        /// <summary>
        /// The text the user typed.
        /// </summary>
        public string StringResult { get; private set; }
    }
}
