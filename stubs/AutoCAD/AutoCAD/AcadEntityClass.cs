// Part of the AutoCAD stand-in (not served by any registry): the COM object of an entity of the stand-in's database.
using Autodesk.AutoCAD.DatabaseServices;

namespace AutoCAD
{
    internal class AcadEntityClass : AcadEntity
    {
        private readonly Entity _entity;

        internal AcadEntityClass(Entity entity)
        {
            _entity = entity;
        }

        public string Handle
        {
            get { return _entity.Handle.ToString(); }
        }

        public void Highlight(bool HighlightFlag)
        {
            if (HighlightFlag)
            {
                _entity.Highlight();
            }
            else
            {
                _entity.Unhighlight();
            }
        }

        public void GetBoundingBox(out object MinPoint, out object MaxPoint)
        {
            MinPoint = _entity.GeometricExtents.MinPoint.ToArray();
            MaxPoint = _entity.GeometricExtents.MaxPoint.ToArray();
        }
    }
}
