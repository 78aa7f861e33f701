/*
 * Units that the MinValue and MaxValue attributes assign to a VerhältnisConverter.
 */
namespace Talrovel.DomainTypes.WpfConverters
{
    public enum VerhältnisEinheit
    {
        Prozent,
        Promille
    }
}
