/*
 * The two interfaces of the visitor pattern: a visitable object receives a visitor, which then
 * visits it.
 */
namespace Talrovel.Util.Patterns
{
    public interface IVisitable
    {
        void ReceiveVisitor(IVisitor visitor);
    }

    public interface IVisitor
    {
        void Visit(IVisitable visitedObject);
    }

}
