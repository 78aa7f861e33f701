/*
 * Carries a single flowpath as read-only event data, set once when the event arguments are
 * constructed.
 */
using System;
using DCSInterfaces;
using Talrovel.SimulationBase;

namespace Talrovel.SimulationBase
{
    public class DCSSelectFlowpathEventArgs : EventArgs
    {
        Flowpath flowpath;

        public Flowpath Flowpath
        {
            get { return flowpath; }
        }

        public DCSSelectFlowpathEventArgs(Flowpath flowpath)
        {
            this.flowpath = flowpath;
        }
    }
}
