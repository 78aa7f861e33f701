// Part of the AutoCAD stand-in (not served by any registry): the COM utility object of a drawing, writing to the
// command line of the drawing's editor.
using Autodesk.AutoCAD.EditorInput;

namespace AutoCAD
{
    internal class AcadUtilityClass : AcadUtility
    {
        private readonly Editor _editor;

        internal AcadUtilityClass(Editor editor)
        {
            _editor = editor;
        }

        public void Prompt(string Message)
        {
            _editor.WriteMessage(Message);
        }
    }
}
