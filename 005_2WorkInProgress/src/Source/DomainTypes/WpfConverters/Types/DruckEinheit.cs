/*
 * Units that the MinValue and MaxValue attributes assign to a DruckConverter.
 */
namespace Talrovel.DomainTypes.WpfConverters
{
    public enum DruckEinheit
    {
        Bar,
        HPa,
        Pa
    }
}
