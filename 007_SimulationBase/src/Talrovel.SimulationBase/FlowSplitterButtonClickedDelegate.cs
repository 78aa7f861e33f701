/*
 * Takes the same argument as DCSSelectFlowpathDelegate, so a single handler method fits both
 * delegate types.
 */
namespace Talrovel.SimulationBase
{
    public delegate void FlowSplitterButtonClickedDelegate(DCSSelectFlowpathEventArgs e);
}
