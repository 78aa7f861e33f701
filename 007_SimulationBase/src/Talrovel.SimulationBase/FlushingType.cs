/*
 * Three flushing modes; None is zero, so an unset FlushingType field reads as None.
 */
using System;
namespace Talrovel.SimulationBase
{
    public enum FlushingType
    {
        None = 0,
        Single = 1,
        Full = 2,
    }
}
