// Stand-in for Autodesk.AutoCAD.EditorInput.PromptPointOptions (AutoCAD .NET API, not served by any registry): the
// message of a prompt for a point and the base point AutoCAD draws a rubber band from.
using Teigha.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The options of a prompt for a point.
    /// </summary>
    public class PromptPointOptions
    {
        public PromptPointOptions(string message)
        {
            Message = message;
        }

        public string Message { get; set; }

        public Point3d BasePoint { get; set; }

        public bool UseBasePoint { get; set; }
    }
}
