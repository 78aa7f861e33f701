/*
 * Two flow kinds; laminar has the value zero, so an unset FlowType reads as laminar.
 */
namespace Talrovel.SimulationBase
{
    public enum FlowType
    {
        laminar = 0,
        turbulent = 1
    }
}
