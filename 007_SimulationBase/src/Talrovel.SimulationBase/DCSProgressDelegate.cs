/*
 * Delegate type for a method that takes the Boiler concerned plus a DCSProgressEventArgs and
 * returns nothing.
 */
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    public delegate void DCSProgressDelegate(Boiler boiler, DCSProgressEventArgs e);
}
