// Stand-in for Teigha.DatabaseServices.TransactionManager (ODA Teigha .NET, not served by any registry): starts the
// transactions the CAD parts wrap their drawing changes in.
namespace Teigha.DatabaseServices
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
