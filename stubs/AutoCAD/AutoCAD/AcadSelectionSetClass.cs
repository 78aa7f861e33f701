// Part of the AutoCAD stand-in (not served by any registry): the COM object of a drawing's pickfirst selection, over
// the implied selection of the drawing's editor.
using System.Collections;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace AutoCAD
{
    internal class AcadSelectionSetClass : AcadSelectionSet
    {
        private readonly Editor _editor;

        internal AcadSelectionSetClass(Editor editor)
        {
            _editor = editor;
        }

        public int Count
        {
            get { return _editor.SelectImplied().Value.Count; }
        }

        public void Clear()
        {
            _editor.SetImpliedSelection(new ObjectId[0]);
        }

        public IEnumerator GetEnumerator()
        {
            return _editor.SelectImplied().Value.GetObjectIds().Select(id => new AcadEntityClass((Entity)id.Object)).GetEnumerator();
        }
    }
}
