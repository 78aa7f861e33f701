/*
 * Units that the MinValue and MaxValue attributes assign to a VolumenstromConverter.
 */
namespace Talrovel.DomainTypes.WpfConverters
{
    public enum VolumenstromEinheit {
        LtrProMin,
        LtrProH,
        M3ProH,
        LtrProS
    }
}
