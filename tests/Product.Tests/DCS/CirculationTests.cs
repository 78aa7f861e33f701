/*
 * Loads the sample school project afresh for each test and exercises DCSData on it: the
 * circulation simulation's hydraulic and thermal balance, save and reload, thermal disinfection,
 * thermal valve optimisation and reset, valve Kv values, messages, project state, pump levels and
 * reloading the pump catalogue. The tests share the DCS collection so they do not run in parallel
 * with other tests that change the shared plug-in settings.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Talrovel.SimulationBase;
using Talrovel.SimulationBase.Pumps.Pumps;
using Talrovel.SimulationBase.Symbols;
using Xunit;

namespace Product.Tests.DCS
{
    [Collection(DcsProject.Collection)]
    public class CirculationTests
    {
        [Fact]
        public void TheSimulationBalancesTheCirculation()
        {
            DCSData data = DcsProject.Load();
            data.Simulation();

            Assert.True(data.IsSimulated);
            Boiler boiler = data.Boilers.Single();
            foreach (Flowpath flowpath in boiler.Flowpathes)
            {
                // A flowpath is balanced when the pump pressure and the path's pressure loss
                // differ by at most Tolerance percent of PPump. For example, PPump 200 with
                // Tolerance 1 allows a difference of 2.
                Assert.InRange(Math.Abs(flowpath.PPump - flowpath.DeltaP), 0, flowpath.PPump * data.Tolerance / 100);
                Assert.True(flowpath.Vs_lh > 0);
            }
            foreach (Section section in boiler.Sections)
            {
                // A section shared by several risers must carry the sum of the flows of every
                // flowpath that contains it.
                double sum = boiler.Flowpathes.Where(f => f.Sections.Contains(section)).Sum(f => f.Vs_lh);
                Assert.Equal(sum, section.Vs_lh, 6);
                Assert.True(section.Tww < section.T, "water cools along section " + section.ID);
            }
            // Section 1 starts at 60, the boiler temperature, and section 3 must start with
            // exactly the temperature section 1 ends with.
            Assert.Equal(60, boiler.Sections.GetSection("1").T);
            Assert.Equal(boiler.Sections.GetSection("1").Tww, boiler.Sections.GetSection("3").T, 6);
            // the pump's flow runs through the last section; its thermal valves throttle the warm risers
            Assert.Equal(boiler.Flowpathes.Sum(f => f.Vs_lh), boiler.Pumps.Single().V, 6);
            // Flowpath 2 must carry more than twice the flow of flowpath 1.
            Assert.True(boiler.Flowpathes.Single(f => f.ID == "2").Vs_lh > 2 * boiler.Flowpathes.Single(f => f.ID == "1").Vs_lh);
        }

        [Fact]
        public void ASavedProjectLoadsAgain()
        {
            DCSData data = DcsProject.Load();
            data.Simulation();
            // These values change only after the simulation, so the saved file must hold the
            // edits. The static valve's Pv of 3 comes back as Adjustment 3.
            data.Twwa = 40;
            ((Valve)data.Boilers[0].Valves[0]).Pv = 3;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dcs");
            data.Save(file);
            // Saving clears the modified flag.
            Assert.False(data.IsModified);

            DCSData loaded = new DCSData();
            loaded.Load(file);
            File.Delete(file);

            Boiler boiler = loaded.Boilers.Single();
            Assert.Equal("Schule Nord", loaded.Cover.Denotation);
            Assert.Equal(40, loaded.Twwa);
            // Sections are compared by ID, layer and length joined into one string, in the order
            // the boiler lists them.
            Assert.Equal(data.Boilers[0].Sections.Select(s => s.ID + s.Layer + s.Length), boiler.Sections.Select(s => s.ID + s.Layer + s.Length));
            Assert.Equal(data.Boilers[0].Flowpathes.Select(f => Math.Round(f.VsSoll, 6)), boiler.Flowpathes.Select(f => Math.Round(f.VsSoll, 6)));
            Assert.Equal(3, boiler.Valves[0].Adjustment, 6);
            Assert.Equal("II", boiler.Pumps[0].LevelID);
            // The IDs are sorted so that the check does not depend on the order in which the
            // forced-flow flowpaths load.
            Assert.Equal(new[] { "F1", "F2", "F3" }, loaded.ForceFlows.Single().Flowpathes.Select(f => f.ID).OrderBy(id => id));
            Assert.Equal(0.07, loaded.ForceFlows[0].Sections.GetSection("K4").Consumer[0].VR);

            // Both projects are simulated again, and their flows must agree once rounded to whole
            // l/h.
            data.Simulation();
            loaded.Simulation();
            Assert.Equal(data.Boilers[0].Flowpathes.Select(f => Math.Round(f.Vs_lh)), boiler.Flowpathes.Select(f => Math.Round(f.Vs_lh)));
        }

        [Fact]
        public void ThermalDisinfectionRaisesTheBoilerUntilEverySectionIsHotEnough()
        {
            DCSData data = DcsProject.Load();
            StringCollection log = new StringCollection();
            // Log messages are collected so that the disinfection result text can be checked
            // below.
            data.Log += e => log.Add(e.Message);
            data.Mode = DCSDataMode.Disinfect;

            // 70 is the target temperature: every section must reach it after rounding, so for
            // example 69.6 still passes.
            data.Disinfect(70);

            Boiler boiler = data.Boilers.Single();
            Assert.True(data.IsDisinfected);
            Assert.All(boiler.Sections, s => Assert.True(Math.Round(s.Tww) >= 70, s.ID + ": " + s.Tww));
            Assert.InRange(boiler.Tww, 75, 90);
            Pump pump = boiler.Pumps.Single();
            // Reaching the target needs the pump at its highest level.
            Assert.Same(pump.MaxLevel, pump.Level);
            Assert.DoesNotContain(data.Messages_Boiler, m => m.HelpUrl.EndsWith("disinfektTemp.htm"));
            Assert.Contains("Thermische Desinfektion mit 70 °C ist möglich.", log.Cast<string>());
            // the project's circulation temperature stays as it was
            data.Mode = DCSDataMode.Normal;
            Assert.Equal(60, boiler.Tww);
        }

        [Fact]
        public void ThermalValvesAreOptimizedAndReset()
        {
            DCSData data = DcsProject.Load();
            ThermValve[] valves = data.Boilers[0].ThermValves.ToArray();
            // The sample project sets every thermal valve to 57.
            Assert.All(valves, v => Assert.Equal(57, v.Adjustment));

            // Optimisation sets both the adjustment and the target temperature to 55, and records
            // each change in the change log with two decimals.
            data.OptimizeThermValves();
            Assert.All(valves, v => Assert.Equal(55, v.Adjustment));
            Assert.All(valves, v => Assert.Equal(55, v.TempSoll));
            StringCollection changes = new StringCollection();
            data.GetChangeLog(changes);
            Assert.Contains("Ventil TV in Teilstrecke 6: Einstellung von 57.00 auf 55.00 geändert", changes.Cast<string>());
            data.Simulation();
            // After the simulation, each valve's section must run warmer than the valve's target.
            Assert.All(valves, v => Assert.True(v.Section.T > v.TempSoll));

            data.ResetThermValves();
            Assert.All(valves, v => Assert.Equal(57, v.Adjustment));
        }

        [Fact]
        public void AValveTakesItsKvFromTheCompiledCatalogueFunction()
        {
            DCSData data = DcsProject.Load();
            Valve valve = data.Boilers[0].Valves.Single();
            // The static valve's catalogue entry provides IValve, which computes Kv from the
            // setting.
            Assert.NotNull(valve.DBValve.IValve);

            valve.Pv = 2.5;
            // Setting 2.5 gives KvSoll 0.35.
            Assert.Equal(0.35, valve.KvSoll, 6);
            valve.Section.Vs_lh = 200;
            // Pressure loss is 1000 / k², with k = 1000 · Kv / flow. Here k = 1000 · 0.35 / 200 =
            // 1.75, so P = 1000 / 3.0625 ≈ 326.5.
            double k = 1000 * 0.35 / 200;
            Assert.Equal(1000 / (k * k), valve.P, 6);

            ThermValve tv = data.Boilers[0].ThermValves[0];
            tv.Section.T = 50;
            // The thermal valve's Kv is 1.2 at 50 °C and 0.1 at 70 °C. At 54.5 it expects 1.2 −
            // 1.1 · 2.5 / 5 = 0.65, which is half of that drop.
            Assert.Equal(1.2, tv.Kv, 6);
            tv.Section.T = 54.5;
            Assert.Equal(1.2 - 1.1 * 2.5 / 5, tv.Kv, 6);
            tv.Section.T = 70;
            Assert.Equal(0.1, tv.Kv, 6);
        }

        [Fact]
        public void MessagesAndProjectStateDescribeTheSimulation()
        {
            DCSData data = DcsProject.Load();
            data.Simulation();

            Valve valve = data.Boilers[0].Valves.Single();
            // The simulated sample produces exactly one boiler message, a warning whose sender is
            // the static valve, and HasMessage finds it by that sender only.
            DCSMessage message = data.Messages_Boiler.Single();
            Assert.Same(valve, message.Sender);
            Assert.Equal(DCSMsgType.Warning, message.Type);
            Assert.True(data.Messages_Boiler.HasMessage(valve));
            Assert.False(data.Messages_Boiler.HasMessage(data.Boilers[0].Pumps[0]));

            // Changing a limit marks the project modified and discards the simulation result until
            // the simulation runs again.
            data.VMax = 0.3;
            Assert.True(data.IsModified);
            Assert.False(data.IsSimulated);
            data.Simulation();
            Flowpath fast = data.Boilers[0].Flowpathes.Single(f => f.ID == "2");
            // With the limit lowered to 0.3 m/s, flowpath 2 gets a maximum-speed message.
            Assert.Contains(data.Messages_Boiler, m => m.Sender == fast && m.HelpUrl == "Circulation/Messages/maxSpeed.htm");

            StringCollection state = new StringCollection();
            data.GetProjectState(state);
            Assert.Equal("Projektstatus", state[0]);
            // The state report counts one boiler, one pump, one static valve, two thermal valves
            // and three flowpaths, and gives the pump's yearly energy in kWh.
            Assert.Contains("Speicher: 1, Pumpen: 1, statische Ventile: 1, thermische Ventile: 2, Fließwege: 3", state.Cast<string>());
            Assert.Contains(state.Cast<string>(), s => s.StartsWith("Talrovel ZP 25-40 (Teilstrecke 10): ") && s.EndsWith(" kWh/a"));
            StringCollection changes = new StringCollection();
            data.GetChangeLog(changes);
            Assert.Contains("Maximale Fließgeschwindigkeit von 1.00 m/s auf 0.30 m/s geändert", changes.Cast<string>());
        }

        [Fact]
        public void APumpStepWithoutCurveIsNotItsLowestStep()
        {
            DCSData data = DcsProject.Load();
            Pump pump = data.Boilers[0].Pumps.Single();
            // Level "0" has no curve points and level "1" has one. Although "0" comes first,
            // MinLevel must skip it and return "1".
            PumpLevel low = new PumpLevel { ID = "1" };
            low.Curve.Add(new PumpCurveItem(0, 200, 20));
            pump.DBPump = new PumpData { Levels = { new PumpLevel { ID = "0" }, low } };

            Assert.Same(low, pump.MinLevel);
        }

        [Fact]
        public void LoadingThePumpCatalogueAgainKeepsTheProject()
        {
            DCSData data = DcsProject.Load();
            int pumps = data.DBPumps.Count;

            // Loading the catalogue again must not duplicate its entries or drop the project's
            // boiler.
            data.LoadPumps();

            Assert.Equal(pumps, data.DBPumps.Count);
            Assert.Single(data.Boilers);
        }
    }
}
