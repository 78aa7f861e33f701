/*
 * Delegate type for a method that takes one DCSSelectFlowpathEventArgs and returns nothing.
 */
namespace Talrovel.SimulationBase
{
    public delegate void DCSSelectFlowpathDelegate(DCSSelectFlowpathEventArgs e);
}
