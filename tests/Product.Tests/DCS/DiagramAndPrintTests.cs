/*
 * Renders the simulated boiler as bitmaps and checks them by size and by counting pixels of given
 * colours: one flow bar per flowpath, and the supply temperature curve in a flowpath's thermal
 * line. A second test sizes the view for a flowpath emptied of sections. The report test answers
 * the print settings dialog from the Application.Idle event while GetPrintData waits, then prints
 * the returned PrintDocument through ListPrintServer against a small report definition and reads
 * the lines of the .prn output.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrovel.PrintServer;
using Talrovel.SimulationBase;
using Talrovel.SimulationBase.Symbols;
using Xunit;

namespace Product.Tests.DCS
{
    [Collection(DcsProject.Collection)]
    public class DiagramAndPrintTests
    {
        [Fact]
        public void TheBoilerDiagramShowsAVolumeBarPerFlowpath()
        {
            DCSData data = DcsProject.Load();
            data.Simulation();
            Boiler boiler = data.Boilers.Single();

            // The image is 3 flowpath columns of 30 px beside a 130 px header wide, and 365 px
            // tall plus 30 px for the single valve row.
            using (Bitmap image = (Bitmap)boiler.Image)
            {
                // three flowpath columns of 30 px beside the 130 px header; one valve row below the chart
                Assert.Equal(new Size(3 * 30 + 130, 365 + 30), image.Size);
                // the bars stand on the chart's bottom (y = 285), scaled to the next 100 l/h above the largest flow
                int[] bars = Enumerable.Range(0, 3)
                    .Select(i => Enumerable.Range(35, 250).Count(y => image.GetPixel(125 + i * 30 + 15, y).ToArgb() == Color.Firebrick.ToArgb()))
                    .OrderBy(h => h).ToArray();
                // The chart's 250 px cover the largest flow rounded up to the next full 100 l/h.
                // For a largest flow of 340 this gives (int)(3.4 + 1) · 100 = 400, so 0.625 px per
                // l/h and a 212 px bar for that flowpath. A largest flow of exactly 300 also
                // scales to 400.
                double scale = 250.0 / ((int)(boiler.Flowpathes.Max(f => f.Vs_lh) / 100 + 1) * 100);
                // Heights are truncated the way the bars are counted, and both lists are sorted so
                // that the columns' order does not matter.
                int[] expected = boiler.Flowpathes.Select(f => (int)(scale * f.Vs_lh)).OrderBy(h => h).ToArray();
                Assert.Equal(expected, bars);
            }
            using (Bitmap thermLine = (Bitmap)boiler.Flowpathes[0].ThermLine)
            {
                int red = 0;
                // Pure red pixels are counted in the plot area, x 60 to 429 and y 30 to 249, and
                // more than 100 count as a drawn curve.
                for (int x = 60; x < 430; x++)
                    for (int y = 30; y < 250; y++)
                        if (thermLine.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
                            red++;
                Assert.True(red > 100, "the supply line's temperature curve is drawn");
            }
        }

        [Fact]
        public void TheBoilerDiagramShowsAFlowpathWithoutSectionsAndItsSelectionIsCleared()
        {
            DCSData data = DcsProject.Load();
            Boiler boiler = data.Boilers.Single();
            // Flowpath 3 loses all its sections, yet the view keeps its 30 px column.
            boiler.Flowpathes.Single(f => f.ID == "3").Sections.Clear();

            using (DCSNETView view = new DCSNETView())
            {
                view.Boiler = boiler;
                Assert.Equal(new Size(3 * 30 + 130, 365 + 30), view.GetSize());
                // Clearing the selected valve must leave no selected object.
                view.SelectedValve = null;
                Assert.Null(view.SelectedObject);
            }
        }

        /// <summary>
        /// The definition declares the variables, tables and relations the printer fills in. The
        /// printed lines use these same field names, and only these fields are checked below.
        /// </summary>
        private const string Definition = @"<talmevel>
  <define>
    <variable name='DCSCover.denotation' type='Text' value='' />
    <variable name='DCSData.Twwa' type='Numeric' value='0' />
    <table name='Boiler'><field name='ID' type='Text' value='' /></table>
    <table name='Pump'><field name='Name' type='Text' value='' /><field name='LevelID' type='Text' value='' /></table>
    <table name='Flowpath'><field name='ID' type='Text' value='' /></table>
    <table name='Section'><field name='ID' type='Text' value='' /><field name='pThermValve' type='Numeric' value='0' /></table>
    <table name='ThermValve'><field name='ID' type='Text' value='' /><field name='SectionID' type='Text' value='' /></table>
    <relation name='BoilerPump' master='Boiler' detail='Pump' />
    <relation name='PumpFlowpath' master='Pump' detail='Flowpath' />
    <relation name='FlowpathSection' master='Flowpath' detail='Section' />
  </define>
</talmevel>";

        [Fact]
        public void TheSimulationReportIsPrinted()
        {
            DCSData data = DcsProject.Load();
            data.Simulation();
            Boiler boiler = data.Boilers.Single();

            // the print settings dialog is confirmed as it shows: only flowpath 1
            EventHandler confirm = (sender, e) =>
            {
                // Idle fires repeatedly, so the handler returns until the dialog is open.
                DlgPrintProps dlg = Application.OpenForms.OfType<DlgPrintProps>().FirstOrDefault();
                if (dlg == null)
                    return;
                // The choice relies on control order: the last radio button in the group boxes
                // selects the list of flowpaths, and Single requires exactly one text box.
                RadioButton list = dlg.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<RadioButton>()).Last();
                list.Checked = true;
                dlg.Controls.OfType<GroupBox>().SelectMany(g => g.Controls.OfType<TextBox>()).Single().Text = "1";
                ((Button)dlg.AcceptButton).PerformClick();
            };
            // Idle fires while the dialog's message loop waits inside GetPrintData. The handler is
            // removed in finally so that it cannot act on later dialogs.
            Application.Idle += confirm;
            PrintDocument document;
            try
            {
                document = boiler.GetPrintData();
            }
            finally
            {
                Application.Idle -= confirm;
            }

            string dir = Path.Combine(Path.GetTempPath(), "dcs-report-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string definitionFile = Path.Combine(dir, "simulation.xml");
            string reportFile = Path.Combine(dir, "simulation.lst");
            File.WriteAllText(definitionFile, Definition);
            using (ListPrintServer server = new ListPrintServer())
            {
                // The report layout is designed first and then printed with no owner window
                // (IntPtr.Zero), and the output lands in a .prn file next to the report.
                server.DesignReport(definitionFile, reportFile, "DCS");
                server.PrintReport(definitionFile, reportFile, "DCS", IntPtr.Zero, document);
            }
            string[] lines = File.ReadAllLines(Path.ChangeExtension(reportFile, ".prn"));
            Directory.Delete(dir, true);

            Assert.Contains("DCSCover.denotation = Schule Nord", lines);
            Assert.Contains("DCSData.Twwa = 50", lines);
            // Only flowpath 1 appears, which shows that the dialog's selection reached the print
            // data.
            Assert.Equal(new[] { "Boiler: ID = Speicher 1", "Pump: Name = Talrovel - ZP 25-40 / 1~230 V / PN 10; LevelID = II", "Flowpath: ID = 1" },
                lines.Where(l => l.StartsWith("Boiler:") || l.StartsWith("Pump:") || l.StartsWith("Flowpath:")));
            string[] sections = lines.Where(l => l.StartsWith("Section:")).ToArray();
            // The section lines follow flowpath 1's sections in order, each with its pThermValve.
            Assert.Equal(boiler.Flowpathes.Single(f => f.ID == "1").Sections.Select(s => "Section: ID = " + s.ID + "; pThermValve = " + s.pThermValve), sections);
            // Both thermal valves are named TV, in sections 6 and 8, and are printed although only
            // flowpath 1 was chosen.
            Assert.Equal(new[] { "ThermValve: ID = TV; SectionID = 6", "ThermValve: ID = TV; SectionID = 8" }, lines.Where(l => l.StartsWith("ThermValve:")));
        }
    }
}
