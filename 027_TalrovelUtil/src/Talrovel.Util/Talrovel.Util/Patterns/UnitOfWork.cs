/*
 * Contract for an object that saves all of its pending changes in a single call.
 */
namespace Talrovel.Util.Patterns
{
    public interface IUnitOfWork
    {
        void CommitChanges();
    }
}
