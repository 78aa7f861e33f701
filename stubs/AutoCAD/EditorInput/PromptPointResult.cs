// Stand-in for Autodesk.AutoCAD.EditorInput.PromptPointResult (AutoCAD .NET API, not served by any registry): the point
// the user gave.
using Teigha.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The result of a prompt for a point.
    /// </summary>
    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value)
            : base(status)
        {
            Value = value;
        }

        public Point3d Value { get; private set; }
    }
}
