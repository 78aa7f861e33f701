/*
 * Prints a Rechnung through the List & Label print service and manages its layouts through the
 * layout-management view model. The constructor creates the model's layout folder, which the
 * LayoutRepository derives from the model, and Dispose deletes it again. WriteLayout puts layout
 * files with a Rechnung table and a nested Positionen table into that folder. Each printout goes
 * to a .prn file beside its layout, with one line per record and per detail record.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Talrovel.Services.Reporting;
using Talrovel.Services.Reporting.ListAndLabel;
using Talrovel.Services.Reporting.ListAndLabel.ViewModels;
using Xunit;

namespace Product.Tests.Reporting
{
    /// <summary>
    /// Report model with a nested object (Kunde) and a list of detail records (Positionen), so that
    /// layouts can use dotted paths and sub-tables.
    /// </summary>
    public class Rechnung
    {
        public string Nummer { get; set; }

        public Kunde Kunde { get; set; }

        public List<Position> Positionen { get; set; }
    }

    public class Kunde
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Artikel is declared before Menge, which is the field order a newly created layout gets.
    /// </summary>
    public class Position
    {
        public string Artikel { get; set; }

        public int Menge { get; set; }
    }

    /// <summary>
    /// The List &amp; Label report service over the List &amp; Label 20 stand-in: layouts in
    /// ReportLayouts\&lt;model type&gt; beside the plug-in, printed into "&lt;layout&gt;.prn".
    /// </summary>
    public class ListAndLabelPrintServiceTests : IDisposable
    {
        /// <summary>
        /// The two other constructor dependencies are passed as null. The tests use only the layout
        /// repository and file printing.
        /// </summary>
        private readonly ListAndLabelPrintService _printService = new ListAndLabelPrintService(new LayoutRepository(), null, null);
        private readonly Rechnung _rechnung = new Rechnung
        {
            Nummer = "R-17",
            Kunde = new Kunde { Name = "Schule Nord" },
            Positionen = new List<Position> { new Position { Artikel = "Rohr DN 15", Menge = 12 }, new Position { Artikel = "Bogen", Menge = 4 } }
        };
        private readonly string _folder;

        public ListAndLabelPrintServiceTests()
        {
            // The folder depends on the model, so the test must use the same _rechnung instance
            // for the folder, the printing and the view model.
            _folder = _printService.LayoutRepository.GetReportLayoutFolder(_rechnung);
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private string WriteLayout(string name, params string[] fields)
        {
            // The report id of the layout is its file name without the .lst extension, as the id
            // "Kurz" shows below.
            string file = Path.Combine(_folder, name + ".lst");
            // The listed fields go into the Rechnung table in the order given. The nested
            // Positionen table always lists Menge before Artikel.
            File.WriteAllText(file, "<Projekt Titel='' Art='List'><Tabelle Name='Rechnung'>"
                + string.Concat(fields.Select(field => "<Feld Name='" + field + "' />"))
                + "<Tabelle Name='Positionen'><Feld Name='Menge' /><Feld Name='Artikel' /></Tabelle></Tabelle></Projekt>");
            return file;
        }

        private LayoutVerwaltungViewModel OpenLayoutManagement()
        {
            // AvailableReportLayouts is filled from a scan of the folder at the time of the call.
            // Layouts written after that do not show up unless the view model is opened again.
            return new LayoutVerwaltungViewModel(_printService, _rechnung)
            {
                AvailableReportLayouts = new ObservableCollection<ReportLayout>(_printService.GetReportLayouts(_rechnung))
            };
        }

        [Fact]
        public void TheOnlyLayoutOfTheModelIsPrintedWithItsRecordsAndDetailRecords()
        {
            string layout = WriteLayout("Rechnung", "Nummer", "Kunde.Name");

            // Called without a report id, it prints the only layout that exists. Field values are
            // joined as "name = value" with "; ", and Kunde.Name is resolved through the nested
            // object.
            _printService.PrintReport(_rechnung);

            Assert.Equal(new[]
            {
                "Rechnung: Nummer = R-17; Kunde.Name = Schule Nord",
                "Positionen: Menge = 12; Artikel = Rohr DN 15",
                "Positionen: Menge = 4; Artikel = Bogen",
            }, File.ReadAllLines(Path.ChangeExtension(layout, ".prn")));
        }

        [Fact]
        public void AReportIdChoosesTheLayoutOfTheModelWithThatId()
        {
            WriteLayout("Lang", "Nummer", "Kunde.Name");
            string kurz = WriteLayout("Kurz", "Nummer");

            // Printing by id writes only that layout's .prn file, as the check that Lang.prn does
            // not exist confirms.
            _printService.PrintReport(_rechnung, "Kurz");

            Assert.Equal("Rechnung: Nummer = R-17", File.ReadLines(Path.ChangeExtension(kurz, ".prn")).First());
            Assert.False(File.Exists(Path.Combine(_folder, "Lang.prn")));
        }

        [Fact]
        public void ANewLayoutIsDesignedWithTheModelsFieldsAndADeletedLayoutLosesItsFile()
        {
            LayoutVerwaltungViewModel layouts = OpenLayoutManagement();

            // Creating a layout selects it and saves it as "Neues Layout.lst". Its fields come
            // from the model, so Positionen lists Artikel before Menge, unlike the layouts that
            // WriteLayout writes.
            layouts.CreateReportLayoutCommand.Execute(null);
            ReportLayout neu = layouts.SelectedReportLayout;
            _printService.PrintReport(_rechnung, neu);

            Assert.Equal(Path.Combine(_folder, "Neues Layout.lst"), neu.LayoutFileName);
            Assert.Equal(new[]
            {
                "Rechnung: Nummer = R-17; Kunde.Name = Schule Nord",
                "Positionen: Artikel = Rohr DN 15; Menge = 12",
                "Positionen: Artikel = Bogen; Menge = 4",
            }, File.ReadAllLines(Path.ChangeExtension(neu.LayoutFileName, ".prn")));

            Assert.True(layouts.DeleteReportLayoutCommand.CanExecute(null));
            // Deleting removes the selected layout's file and its entry in the list.
            layouts.DeleteReportLayoutCommand.Execute(null);

            Assert.False(File.Exists(neu.LayoutFileName));
            Assert.Empty(layouts.AvailableReportLayouts);
        }

        [Fact]
        public void ACopiedLayoutHasItsOwnFileUnderAFreeName()
        {
            string original = WriteLayout("Rechnung", "Nummer");
            LayoutVerwaltungViewModel layouts = OpenLayoutManagement();
            // Copying needs a selected layout, so the command cannot run until the single layout
            // is selected.
            Assert.False(layouts.CopyReportLayoutCommand.CanExecute(null));
            layouts.SelectedReportLayout = layouts.AvailableReportLayouts.Single();

            layouts.CopyReportLayoutCommand.Execute(null);
            // The second copy finds "Kopie von Rechnung" already taken and gets the suffix " (2)".
            layouts.CopyReportLayoutCommand.Execute(null);

            Assert.Equal(new[] { "Rechnung", "Kopie von Rechnung", "Kopie von Rechnung (2)" }, layouts.AvailableReportLayouts.Select(layout => layout.ReportId));
            foreach (ReportLayout copy in layouts.AvailableReportLayouts.Skip(1))
            {
                Assert.Equal(Path.Combine(_folder, copy.ReportId + ".lst"), copy.LayoutFileName);
                // A copy is a byte-for-byte duplicate of the source layout file under its new
                // name.
                Assert.Equal(File.ReadAllText(original), File.ReadAllText(copy.LayoutFileName));
            }
            // Compares without regard to order: a fresh scan of the folder finds the same ids as
            // the view model, so the copies exist on disk.
            Assert.Equal(layouts.AvailableReportLayouts.Select(layout => layout.ReportId).OrderBy(id => id),
                _printService.GetReportLayouts(_rechnung).Select(layout => layout.ReportId).OrderBy(id => id));
        }
    }
}
