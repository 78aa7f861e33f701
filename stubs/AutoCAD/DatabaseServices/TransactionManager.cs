// Stand-in for Autodesk.AutoCAD.DatabaseServices.TransactionManager (AutoCAD .NET API, not served by any registry):
// starts the transactions in which objects of a database are read and written.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Starts transactions on its database.
    /// </summary>
    public class TransactionManager
    {
        internal TransactionManager()
        {
        }

        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }
}
