/*
 * Tests pump sizing through three plug-ins, each pointed at an executable in the test output
 * folder. The constructor snapshots the two option files in common application data, clears both
 * plug-ins' paths and deletes the registry key. Dispose writes the snapshots back, deletes files
 * that did not exist before and removes the key again. Each test therefore starts with no plug-in
 * configured and leaves settings as it found them. A test then configures one plug-in, runs
 * MeasurePump or FindPump and checks the pump data read from the program's answer.
 */
using System;
using System.IO;
using System.Linq;
using DCS_Bratevel;
using Microsoft.Win32;
using Talrovel.SimulationBase;
using Talrovel.SimulationBase.GPC;
using Talrovel.SimulationBase.Pumps.Pumps;
using Talrovel.SimulationBase.Pumps.Sizing;
using Talrovel.SimulationBase.QUICKSELECT;
using Talrovel.SimulationBase.Symbols;
using Xunit;

namespace Product.Tests.DCS
{
    /// <summary>
    /// Pump sizing through the plug-ins and the vendor programs' stand-ins (stubs/). The plug-ins keep their settings in
    /// the common application data (GPC, Quick-Select) and the registry (Spaix); the tests set them and put back what
    /// was there.
    /// </summary>
    [Collection(DcsProject.Collection)]
    public class PumpSizingTests : IDisposable
    {
        /// <summary>
        /// Uninstall entry under LocalMachine in which the third test writes InstallLocation for
        /// the Bratevel plug-in to find.
        /// </summary>
        private const string SpaixKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\VSX_{4D9044C0-C8EF-4723-9364-C2EF8A574C95}";
        /// <summary>
        /// The folder the test assembly runs from, where the executables named by the tests are
        /// looked for.
        /// </summary>
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string[] optionFiles =
        {
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("Talrovel", "DCS", "GPC", "GPC_Options.xml")),
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine("Talrovel", "DCS", "QUICKSELECT", "QUICKSELECT_Options.xml")),
        };
        /// <summary>
        /// Contents of each option file at construction, by the same index as optionFiles, or null
        /// where the file did not exist.
        /// </summary>
        private readonly string[] savedOptions;

        public PumpSizingTests()
        {
            // Read before the two Set...Path calls below, which store their setting in these
            // files, so the snapshot keeps the earlier values.
            savedOptions = optionFiles.Select(f => File.Exists(f) ? File.ReadAllText(f) : null).ToArray();
            new Gpc().SetGpcPath(string.Empty);
            new QUICKSELECT().SetQUICKSELECTPath(string.Empty);
            // The false argument means no exception is thrown when the key is absent.
            Registry.LocalMachine.DeleteSubKeyTree(SpaixKey, false);
        }

        public void Dispose()
        {
            for (int i = 0; i < optionFiles.Length; i++)
            {
                // Null means the file did not exist before the test, so deleting it restores that
                // state.
                if (savedOptions[i] == null)
                    File.Delete(optionFiles[i]);
                else
                    File.WriteAllText(optionFiles[i], savedOptions[i]);
            }
            Registry.LocalMachine.DeleteSubKeyTree(SpaixKey, false);
        }

        [Fact]
        public void APumpIsSizedThroughTheAvailablePlugIn()
        {
            // Only this plug-in gets a path; the other two stay unconfigured from the constructor.
            new Gpc().SetGpcPath(Path.Combine(Dir, "GPISrvProgram.exe"));
            DCSData data = DcsProject.Load();
            Pump pump = data.Boilers[0].Pumps.Single();

            // 600 l/h at 250 hPa: the smallest Grundfos pump reaches it on its second step
            data.MeasurePump(pump);

            // MeasurePump saves the chosen pump as a file in CustomPumpPath; it is deleted here so
            // the file does not stay behind.
            string saved = Path.Combine(data.CustomPumpPath, "Grundfos_96281402.pump");
            Assert.True(File.Exists(saved));
            File.Delete(saved);
            Assert.Equal("Grundfos - GP 25-40 / 1 x 230 V / PN 10", pump.Name);
            Assert.Equal(PumpMode.CharacteristicLine, pump.PumpMode);
            Assert.Equal("2", pump.LevelID);
            Assert.Equal(300, pump.Level.GetH(0), 6);
            Assert.Equal(22.0 * 0.9 * 100, pump.Level.MaxVolume, 6);
            Assert.Equal(24.5, pump.Level.Curve[0].P1, 6);
            // The sized pump is appended to DBPumps, and the pump refers to that same entry.
            Assert.Same(pump.DBPump, data.DBPumps.Last());
        }

        [Fact]
        public void WiloQuickSelectAnswersWithItsPumpFile()
        {
            QUICKSELECT plugIn = new QUICKSELECT();
            plugIn.SetQUICKSELECTPath(Path.Combine(Dir, "Quick-Select.exe"));
            // Init runs after the path is set; IsAvailable is checked only after it.
            plugIn.Init();
            Assert.True(plugIn.IsAvailable);
            PumpSizingItem item = new PumpSizingItem(null, 1500, 300);

            plugIn.FindPump(item, SizingMode.Manual);

            PumpData pump = item.PumpData;
            Assert.Equal("Wilo", pump.Company);
            Assert.Equal("Stratos-Z 25/1-8", pump.Model);
            Assert.Equal(PumpControlType.ConstantDeltaP, pump.ControlType);
            Assert.Equal("2", pump.RatedLevel);
            Assert.Equal(new[] { 100.0, 800.0 }, pump.Levels.Select(l => l.GetH(0)));
            Assert.Equal(6000, pump.Levels[1].MaxVolume, 6);
            // No pumpselection.xml may remain in the temporary folder after FindPump.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "pumpselection.xml")));
        }

        [Fact]
        public void SpaixIsFoundThroughTheRegistryAndAnswersInGermanNumbers()
        {
            // The key is created only for this test; Init locates the program through
            // InstallLocation, and Dispose removes the key again.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SpaixKey))
                key.SetValue("InstallLocation", Dir);
            Bratevel plugIn = new Bratevel();
            plugIn.Init();
            Assert.True(plugIn.IsAvailable);
            PumpSizingItem item = new PumpSizingItem(null, 300, 100);

            // 300 l/h at 100 hPa: the smallest pump reaches it on its lower curve
            plugIn.FindPump(item, SizingMode.Manual);

            PumpData pump = item.PumpData;
            Assert.Equal("Bratevel", pump.Company);
            Assert.Equal("Calio-Z 25/1-4", pump.Model);
            Assert.Equal(PumpControlType.CharacteristicLine, pump.ControlType);
            Assert.Equal(new[] { "min", "max" }, pump.Levels.Select(l => l.ID));
            Assert.Equal("min", pump.RatedLevel);
            Assert.Equal(400, pump.GetLevel("max").GetH(0), 6);
            // At a flow of 1000 the head is 16 % below the shut-off head: 400 × 0.84 = 336.
            Assert.Equal(400 * (1 - 0.16), pump.GetLevel("max").GetH(1000), 6);
            // GetQ runs the curve backwards: a head of 300 gives a flow of 0.5 × 2500 = 1250.
            Assert.Equal(0.5 * 2500, pump.GetLevel("max").GetQ(300), 6);
        }
    }
}
