/*
 * Carries a progress report for an event: a flowpath, a maximum difference and a tick count, all
 * set once in the constructor and exposed only through getters.
 */
using System;
using DCSInterfaces;
using Talrovel.SimulationBase;

namespace Talrovel.SimulationBase
{
    public class DCSProgressEventArgs : EventArgs
    {
        Flowpath currentFlowpath;
        double maxDiff;
        int tickcount;

        public Flowpath CurrentFlowpath
        {
            get { return currentFlowpath; }
        }
        public double MaxDiff
        {
            get { return maxDiff; }
        }
        public int Tickcount
        {
            get { return tickcount; }
        }

        /// <summary>
        /// The argument order is the difference first, then the flowpath, then the tick count,
        /// which differs from the property order, so callers must pass them positionally in this
        /// sequence.
        /// </summary>
        public DCSProgressEventArgs(double MaxDiff, Flowpath currentFlowpath, int tickcount)
        {
            this.currentFlowpath = currentFlowpath;
            this.maxDiff = MaxDiff;
            this.tickcount = tickcount;
        }
    }

}
