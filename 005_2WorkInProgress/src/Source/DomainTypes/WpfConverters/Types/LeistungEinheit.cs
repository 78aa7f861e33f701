/*
 * Units that the MinValue and MaxValue attributes assign to a LeistungConverter.
 */
namespace Talrovel.DomainTypes.WpfConverters
{
    public enum LeistungEinheit
    {
        W,
        kW
    }
}
