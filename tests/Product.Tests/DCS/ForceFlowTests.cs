/*
 * Tests the forced-flow flushing simulation on the sample project from DcsProject.Load, and the
 * pressure of a branch under reverse flow. Each test loads its own data. The helpers pick a
 * flushing object by the ID of its single flowpath and read the highest section speed, which needs
 * SetFlowpathData for that object first. Sharing the DcsProject collection keeps xUnit from
 * running these tests in parallel with the other classes of that collection.
 */
using System;
using System.Linq;
using Talrovel.SimulationBase;
using Talrovel.SimulationBase.DBObjects;
using Talrovel.SimulationBase.Symbols;
using Xunit;

namespace Product.Tests.DCS
{
    [Collection(DcsProject.Collection)]
    public class ForceFlowTests
    {
        /// <summary>
        /// Both Single calls throw unless exactly one object matches the ID and each object checked
        /// has exactly one flowpath, so every lookup also asserts the one-path-per-outlet layout.
        /// </summary>
        private static FlushingObject FlushingObjectOf(ForceFlowBase forceFlow, string flowpathID)
        {
            return forceFlow.FlushingObjects.Single(fo => fo.Flowpathes.Single().ID == flowpathID);
        }

        /// <summary>
        /// The highest flow speed in a flushing object's sections while it is flushed.
        /// </summary>
        private static double MaxSpeed(ForceFlowBase forceFlow, FlushingObject flushingObject)
        {
            // Called before reading V so that the section speeds read next belong to this flushing
            // object.
            forceFlow.SetFlowpathData(flushingObject);
            return flushingObject.Flowpathes.SelectMany(f => f.Sections).Max(s => s.V);
        }

        [Fact]
        public void TheForcedFlushingIsSimulatedAndOptimized()
        {
            // the flushing valves of the sample have no setting yet: loading optimizes them
            DCSData data = DcsProject.Load();
            ForceFlowBase forceFlow = data.ForceFlows.Single();
            FlushingValve valve = forceFlow.Sections.GetSection("K2").FlushingValves.Single();
            Assert.NotEqual("0", valve.Adjustment);

            // each outlet is flushed on its own: with the consumer's flow, the constant flow, the balanced valve flow
            Assert.Equal(3, forceFlow.FlushingObjects.Count);
            // The third argument makes xUnit compare the values rounded to 6 decimal places.
            Assert.Equal(0.07, FlushingObjectOf(forceFlow, "F3").Vs, 6);
            Assert.Equal(0.25, FlushingObjectOf(forceFlow, "F2").Vs, 6);
            FlushingObject f1 = FlushingObjectOf(forceFlow, "F1");
            Assert.InRange(MaxSpeed(forceFlow, f1), 2, data.vMaxFlushingSystem);
            Flowpath path = f1.Flowpathes.Single();
            // The gap between the required pressure dpverf and the computed outlet pressure must
            // stay within Tolerance percent of dpverf; with dpverf 1000 and Tolerance 5, for
            // example, it may be at most 50.
            Assert.InRange(Math.Abs(path.dpverf - path.CalcOutletPressure()), 0, path.dpverf * data.Tolerance / 100);

            // F1 flushes K1 first; F2 then flushes only K3 on its own
            Section k1 = forceFlow.Sections.GetSection("K1");
            Section k3 = forceFlow.Sections.GetSection("K3");
            Assert.Equal(k3.GetCapacity(), FlushingObjectOf(forceFlow, "F2").SingleVolume, 6);
            Assert.Equal(k1.GetCapacity() + k3.GetCapacity(), FlushingObjectOf(forceFlow, "F2").FullVolume, 6);
            // The full flushing time is the full volume over the speed Vs of 0.25 asserted above;
            // a full volume of 0.5 would give 2.
            Assert.Equal(FlushingObjectOf(forceFlow, "F2").FullVolume / 0.25, FlushingObjectOf(forceFlow, "F2").FullFlushingTime, 6);
            Assert.Empty(data.Messages_ForceFlow);
        }

        [Fact]
        public void OptimizingKeepsTheFlushingSpeedTheUserSet()
        {
            DCSData data = DcsProject.Load();
            ForceFlowBase forceFlow = data.ForceFlows.Single();
            FlushingValve valve = forceFlow.Sections.GetSection("K2").FlushingValves.Single();
            string adjustment = valve.Adjustment;

            // The first test allows F1 to reach at least 2 under the project's limit, so a limit
            // of 2 followed by Optimize must change K2's valve setting.
            data.vMaxFlushingSystem = 2;
            forceFlow.Optimize();

            Assert.NotEqual(adjustment, valve.Adjustment);
            Assert.InRange(MaxSpeed(forceFlow, FlushingObjectOf(forceFlow, "F1")), 0, 2);
        }

        [Fact]
        public void ABranchWithoutCharacteristicKeepsTheSignOfAReverseFlow()
        {
            // Only the nominal points are set: a pressure of 2000 at 0.5 and 1000 at 0.5 for the A
            // side.
            DBForceFlowBranch branch = new DBForceFlowBranch { DPG = 2000, VN = 0.5, DPG_A = 1000, VN_A = 0.5 };

            // GetP and GetDP must be odd in the flow: -0.25 gives the negated result of +0.25.
            Assert.Equal(-branch.GetP(0.25), branch.GetP(-0.25), 6);
            Assert.Equal(-branch.GetDP(0.25), branch.GetDP(-0.25), 6);
        }
    }
}
