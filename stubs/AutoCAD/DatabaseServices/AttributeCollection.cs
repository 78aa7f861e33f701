// Stand-in for Autodesk.AutoCAD.DatabaseServices.AttributeCollection (AutoCAD .NET API, not served by any registry):
// the attributes of a block reference, by id.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The attributes of a block reference.
    /// </summary>
    public class AttributeCollection : IEnumerable<ObjectId>
    {
        private readonly BlockReference _owner;
        private readonly List<AttributeReference> _attributes = new List<AttributeReference>();

        internal AttributeCollection(BlockReference owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Appends the attribute to the block reference (which is in a database) and so to the database.
        /// </summary>
        public ObjectId AppendAttribute(AttributeReference attributeToAdd)
        {
            _attributes.Add(attributeToAdd);
            return _owner.Database.AddObject(attributeToAdd);
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return _attributes.Where(attribute => !attribute.IsErased).Select(attribute => attribute.ObjectId).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
