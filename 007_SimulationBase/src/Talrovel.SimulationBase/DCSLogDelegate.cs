/*
 * Delegate type for a method that takes one DCSLogEventArgs and returns nothing.
 */
namespace Talrovel.SimulationBase
{
    public delegate void DCSLogDelegate(DCSLogEventArgs e);
}
