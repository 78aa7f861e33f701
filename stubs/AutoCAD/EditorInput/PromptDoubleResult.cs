// Stand-in for Autodesk.AutoCAD.EditorInput.PromptDoubleResult (AutoCAD .NET API, not served by any registry): the
// number (e.g. a distance) the user gave.
namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The result of a prompt for a number.
    /// </summary>
    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value)
            : base(status)
        {
            Value = value;
        }

        public double Value { get; private set; }
    }
}
