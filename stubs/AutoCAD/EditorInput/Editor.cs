// Stand-in for Autodesk.AutoCAD.EditorInput.Editor (AutoCAD .NET API, not served by any registry): the command line and
// input of a drawing. There is no drawing window and no user here: it records that it was given the focus and the
// messages written to the command line, holds the pickfirst selection (the implied selection), selects by window
// over the drawing's model space, answers the prompts for points with the points given to it in their order (as the
// user would pick them) and ends every other prompt to the user cancelled.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Teigha.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The editor of a drawing.
    /// </summary>
    public class Editor
    {
        private readonly List<string> _messages = new List<string>();
        private ObjectId[] _impliedSelection = new ObjectId[0];

        internal Editor(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }

        /// <summary>
        /// The points the user picks, in their order (stand-in); a prompt for a point with none left is cancelled.
        /// </summary>
        public Queue<Point3d> PickedPoints { get; } = new Queue<Point3d>();

        /// <summary>
        /// Whether the drawing window was given the keyboard focus.
        /// </summary>
        public bool HasFocus { get; private set; }

        /// <summary>
        /// The messages written to the command line, in their order (stand-in).
        /// </summary>
        public IEnumerable<string> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// Gives the drawing window the keyboard focus.
        /// </summary>
        public void SetFocus()
        {
            HasFocus = true;
        }

        public void WriteMessage(string message)
        {
            _messages.Add(message);
        }

        /// <summary>
        /// The objects selected before a command (the pickfirst selection); Error when there are none.
        /// </summary>
        public PromptSelectionResult SelectImplied()
        {
            return new PromptSelectionResult(_impliedSelection.Any() ? PromptStatus.OK : PromptStatus.Error, new SelectionSet(_impliedSelection));
        }

        public void SetImpliedSelection(ObjectId[] selectedObjects)
        {
            _impliedSelection = selectedObjects;
        }

        /// <summary>
        /// The objects of the model space that lie in or cross the window between the two corners.
        /// </summary>
        public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2)
        {
            ObjectId[] ids = Document.Database.ModelSpaceEntities.Where(entity => Crosses(entity.GeometricExtents, pt1, pt2))
                .Select(entity => entity.ObjectId).ToArray();
            return new PromptSelectionResult(ids.Any() ? PromptStatus.OK : PromptStatus.Error, new SelectionSet(ids));
        }

        public PromptPointResult GetPoint(string message)
        {
            return GetPoint(new PromptPointOptions(message));
        }

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            return NextPoint(Point3d.Origin);
        }

        /// <summary>
        /// Asks the user for the other corner of a rectangle from the base point.
        /// </summary>
        public PromptPointResult GetCorner(string message, Point3d basePoint)
        {
            return NextPoint(basePoint);
        }

        /// <summary>
        /// Asks the user to type a text.
        /// </summary>
        public PromptResult GetString(string message)
        {
            return new PromptResult(PromptStatus.Cancel);
        }

        public PromptDoubleResult GetDistance(string message)
        {
            return new PromptDoubleResult(PromptStatus.Cancel, 0.0);
        }

        public PromptSelectionResult GetSelection(PromptSelectionOptions options)
        {
            return new PromptSelectionResult(PromptStatus.Cancel, null);
        }

        private PromptPointResult NextPoint(Point3d cancelled)
        {
            return PickedPoints.Count > 0 ? new PromptPointResult(PromptStatus.OK, PickedPoints.Dequeue()) : new PromptPointResult(PromptStatus.Cancel, cancelled);
        }

        private static bool Crosses(Extents3d extents, Point3d pt1, Point3d pt2)
        {
            return extents.MinPoint.X <= System.Math.Max(pt1.X, pt2.X) && extents.MaxPoint.X >= System.Math.Min(pt1.X, pt2.X)
                && extents.MinPoint.Y <= System.Math.Max(pt1.Y, pt2.Y) && extents.MaxPoint.Y >= System.Math.Min(pt1.Y, pt2.Y);
        }
    }
}
