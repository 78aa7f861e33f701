// Stand-in for Teigha.DatabaseServices.Database (ODA Teigha .NET, not served by any registry): the drawing database
// a CadApi document hands out as its AcadDb. The stand-in keeps no drawing objects (the CadApi document holds the
// drawing in memory); it only offers its transaction manager and the ids of objects by their handles.
namespace Teigha.DatabaseServices
{
    /// <summary>
    /// A drawing database.
    /// </summary>
    public class Database
    {
        public Database()
        {
            TransactionManager = new TransactionManager();
        }

        public TransactionManager TransactionManager { get; }

        /// <summary>
        /// The id of the object with the handle.
        /// </summary>
        public ObjectId GetObjectId(string handle)
        {
            return new ObjectId(handle);
        }
    }
}
