/*
 * Delegate with a sender plus a SelectObjectEventArgs, following the usual .NET event signature.
 */
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    public delegate void SelectObject(object sender, SelectObjectEventArgs e);
}
