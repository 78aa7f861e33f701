/*
 * Report kinds with implicit values: Valves is 0, Branches is 1 and FluchingValves is 2.
 */
namespace Talrovel.SimulationBase.ValveReport
{
    public enum ReportType
    {
        Valves,
        Branches,
        FluchingValves
    }
}
