/*
 * A contract for a numeric value that can be compared by size with another.
 */
namespace Talrovel.DomainTypes
{
    public interface IDomainType
    {
        double Value { get; set; }

        bool IsGreater (IDomainType domainType);
    }
}
