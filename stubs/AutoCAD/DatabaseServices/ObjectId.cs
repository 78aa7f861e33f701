// Stand-in for Autodesk.AutoCAD.DatabaseServices.ObjectId (AutoCAD .NET API, not served by any registry): the id of an
// object of a database for the session; the stand-in refers to the object itself.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The id of a database object.
    /// </summary>
    public struct ObjectId
    {
        internal ObjectId(DBObject dbObject, Handle handle)
        {
            Object = dbObject;
            Handle = handle;
        }

        public static ObjectId Null
        {
            get { return default(ObjectId); }
        }

        public bool IsNull
        {
            get { return Object == null; }
        }

        public Handle Handle { get; private set; }

        public bool IsErased
        {
            get { return Object != null && Object.IsErased; }
        }

        internal DBObject Object { get; private set; }

        public static bool operator ==(ObjectId left, ObjectId right)
        {
            return left.Object == right.Object;
        }

        public static bool operator !=(ObjectId left, ObjectId right)
        {
            return left.Object != right.Object;
        }

        public override bool Equals(object obj)
        {
            return obj is ObjectId && this == (ObjectId)obj;
        }

        public override int GetHashCode()
        {
            return Handle.Value.GetHashCode();
        }
    }
}
