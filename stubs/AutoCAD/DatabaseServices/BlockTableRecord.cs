// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockTableRecord (AutoCAD .NET API, not served by any registry): a
// block definition (or the model or paper space) with its base point and the entities appended to it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A block definition of a drawing.
    /// </summary>
    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";

        public const string PaperSpace = "*Paper_Space";

        private readonly List<Entity> _entities = new List<Entity>();

        /// <summary>
        /// The base point of the block.
        /// </summary>
        public Point3d Origin { get; set; }

        /// <summary>
        /// Appends the entity to the block and so to the database.
        /// </summary>
        public ObjectId AppendEntity(Entity entity)
        {
            _entities.Add(entity);
            return Database.AddObject(entity);
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return _entities.Where(entity => !entity.IsErased).Select(entity => entity.ObjectId).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
