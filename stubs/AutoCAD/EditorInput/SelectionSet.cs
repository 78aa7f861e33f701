// Stand-in for Autodesk.AutoCAD.EditorInput.SelectionSet (AutoCAD .NET API, not served by any registry): the ids of
// selected objects.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// Selected objects.
    /// </summary>
    public class SelectionSet
    {
        private readonly ObjectId[] _ids;

        internal SelectionSet(ObjectId[] ids)
        {
            _ids = ids;
        }

        public int Count
        {
            get { return _ids.Length; }
        }

        public ObjectId[] GetObjectIds()
        {
            return (ObjectId[])_ids.Clone();
        }
    }
}
