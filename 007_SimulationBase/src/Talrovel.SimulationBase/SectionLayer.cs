/*
 * Three layer values, TWK, TWW and TWZ, numbered from zero so TWK is the default.
 */
namespace Talrovel.SimulationBase
{
    public enum SectionLayer
    {
        TWK = 0,
        TWW = 1,
        TWZ = 2
    }
}
