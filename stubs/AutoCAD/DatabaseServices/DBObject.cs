// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBObject (AutoCAD .NET API, not served by any registry): an object of
// a database, with its id and handle once it is added to one; an erased object stays in the database, marked erased.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// An object of a drawing database.
    /// </summary>
    public abstract class DBObject
    {
        public ObjectId ObjectId { get; internal set; }

        /// <summary>
        /// The database the object is in.
        /// </summary>
        public Database Database { get; internal set; }

        public Handle Handle
        {
            get { return ObjectId.Handle; }
        }

        public bool IsErased { get; private set; }

        /// <summary>
        /// Opens the object, opened for reading, for writing.
        /// </summary>
        public void UpgradeOpen()
        {
        }

        public void Erase()
        {
            IsErased = true;
        }
    }
}
