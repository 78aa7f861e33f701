// Stand-in for Autodesk.AutoCAD.DatabaseServices.Transaction (AutoCAD .NET API, not served by any registry): opens the
// objects of a database. The stand-in's objects change as they are written, so Commit and Dispose only end it (a
// transaction disposed without Commit is not rolled back).
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A transaction on a drawing database.
    /// </summary>
    public class Transaction : IDisposable
    {
        internal Transaction()
        {
        }

        /// <summary>
        /// The object of the id; AutoCAD fails for a null id (eNullObjectId) or an erased object (eWasErased).
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            if (id.IsNull || id.IsErased)
            {
                throw new InvalidOperationException(id.IsNull ? "eNullObjectId" : "eWasErased");
            }
            return id.Object;
        }

        /// <summary>
        /// Makes the transaction hold the new object (added to the database by its table or block).
        /// </summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
        }

        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }
}
