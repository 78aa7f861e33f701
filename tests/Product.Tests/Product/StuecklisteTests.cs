/*
 * Builds bills of materials from a catalogue imported from a Datanorm file and checks their
 * positions, the article lookup by component rules, and the GAEB 90 and GAEB XML exports. Each
 * test gets a fresh temporary program-data folder from the constructor, which imports the
 * catalogue into its Database subfolder and registers the application info with the service
 * locator. Dispose deletes that folder. CreateStückliste gives the two-position bill that the
 * article and export tests share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Talrovel.Product.Contracts;
using Talrovel.Product.Merkmale;
using Talrovel.Product.Reports.Materialauszug;
using Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990;
using Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml;
using Talrovel.Product.Repositories;
using Talrovel.Product.Services.ProductPlacement;
using Talrovel.Services;
using Xunit;
using ZalroZo.Engine.Infos;

namespace Product.Tests.Product
{
    /// <summary>
    /// Component features handed to the placement service, with each value set by the test. Only
    /// RohrArt and Nennweite reach the rule's query.
    /// </summary>
    public class Rohr : IRohr
    {
        public string RohrArt { get; set; }
        public double Länge { get; set; }
        public double Nennweite { get; set; }
    }

    /// <summary>
    /// Placement rule that looks up articles in the Merkmale_Rohr table by pipe kind and nominal
    /// width.
    /// </summary>
    public class RohrRegel : ProductPlacementRule<IRohr>
    {
        public RohrRegel()
            : base("Merkmale_Rohr", "WHERE RohrArt = ? AND Nennweite = ?")
        {
        }

        /// <summary>
        /// The values bind in order to the two ? placeholders of the WHERE clause, so RohrArt must
        /// come before Nennweite.
        /// </summary>
        protected override object[] GetSqlParameterValues(IRohr bauteil)
        {
            return new object[] { bauteil.RohrArt, bauteil.Nennweite };
        }
    }

    /// <summary>
    /// The bill of materials from the catalogue the Datanorm import writes, and its GAEB exports.
    /// </summary>
    public class StuecklisteTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the temp path, so that separate test instances never share or
        /// overwrite a catalogue.
        /// </summary>
        private readonly string _programData = Path.Combine(Path.GetTempPath(), "katalog-" + Guid.NewGuid().ToString("N"));
        private readonly ApplicationInfo _applicationInfo = new ApplicationInfo(typeof(StuecklisteTests).Assembly);

        public StuecklisteTests()
        {
            string database = Path.Combine(_programData, "Database");
            Directory.CreateDirectory(database);
            // The catalogue file is named Sanitaer, the same value that CreateStückliste passes as
            // Hersteller.
            Datanorm.Import(Datanorm.Write(_programData, "sanitaer.001", Datanorm.Version5), Path.Combine(database, "Sanitaer.katalog"));

            // ProgramData has to point at the temp folder before registration, because services
            // that resolve IApplicationInfo look for the Database folder under it.
            _applicationInfo.Directories.ProgramData = _programData;
            ServiceLocator.RegisterInstance<IApplicationInfo>(_applicationInfo);
        }

        public void Dispose()
        {
            // Deletes recursively, which also removes the KtsData.db, the moved Kataloge folder
            // and the export files that individual tests leave behind.
            Directory.Delete(_programData, true);
        }

        private Stückliste CreateStückliste()
        {
            // Wires the generator with a default placement service and an article repository, so
            // the articles come from the registered program-data catalogue.
            var generator = new StücklistenGeneratorService(new ProductPlacementService(), new ArtikelRepository());
            // R15 is in the imported catalogue and X99 is not, so the bill has one filled position
            // and one placeholder position, in input order.
            return generator.CreateStückliste(new[]
            {
                new ProductId { Hersteller = "Sanitaer", ArtikelNr = "R15", Anzahl = 3 },
                new ProductId { Hersteller = "Sanitaer", ArtikelNr = "X99", Anzahl = 1 },
            });
        }

        [Fact]
        public void ABillOfMaterialsTakesItsArticlesFromTheCatalogue()
        {
            var positionen = CreateStückliste().Positionen;

            Assert.Equal(new[] { "R15", "X99" }, positionen.Select(p => p.ArtikelNummer));
            Assert.Equal("Kupferrohr 15x1\nfür Heizung", positionen[0].Kurztext);
            Assert.Equal("Kupferrohr nach DIN EN 1057\nhalbhart, in Stangen zu 5 m", positionen[0].Langtext);
            Assert.Equal("M", positionen[0].MengenEinheit);
            // The sales price comes from the catalogue. The next line checks that the total is
            // price times quantity: 12.34 × 3 = 37.02.
            Assert.Equal(12.34m, positionen[0].VerkaufsPreis);
            Assert.Equal(37.02m, positionen[0].GesamtPreis);
            // An article that is missing from the catalogue still gets a position, with this
            // placeholder short text in place of catalogue data.
            Assert.Equal("<Keine Datanorm Daten hinterlegt>\n", positionen[1].Kurztext);
        }

        [Fact]
        public void ABillOfMaterialsOfComponentsHoldsTheArticlesTheirRuleFinds()
        {
            // Creates the feature database that RohrRegel queries. Its single row maps copper at
            // width 15 to article R15.
            string ktsDb = Path.Combine(_programData, "KtsData.db");
            using (var con = new SQLite.SQLiteConnection(ktsDb))
            {
                con.Execute("CREATE TABLE Merkmale_Rohr (Hersteller TEXT, ArtikelNr TEXT, RohrArt TEXT, Nennweite REAL)");
                con.Execute("INSERT INTO Merkmale_Rohr VALUES ('Sanitaer', 'R15', 'Kupfer', 15)");
            }

            string kataloge = Path.Combine(_programData, "Kataloge");
            // Moves the imported catalogue into a Kataloge folder, which OpenDatabase below
            // receives as the catalogue location.
            Directory.Move(Path.Combine(_programData, "Database"), kataloge);

            using (var service = new ProductPlacementService(new RohrRegel()))
            {
                service.OpenDatabase(ktsDb, kataloge);
                // The Rohr matches the one row, so the bill gets exactly one position, R15, with
                // quantity 1.
                var stückliste = service.CreateStückliste(new IBauteilMerkmale[] { new Rohr { RohrArt = "Kupfer", Nennweite = 15 } });

                var position = Assert.Single(stückliste.Positionen);
                Assert.Equal("R15", position.ArtikelNummer);
                Assert.Equal(1, position.Menge);
                // Width 99 matches no row, and ResolveProductIds throws instead of returning an
                // empty result.
                Assert.Throws<NoProductFoundException>(() => service.ResolveProductIds(new Rohr { RohrArt = "Kupfer", Nennweite = 99 }));
            }
        }

        [Fact]
        public void TheBillIsExportedAsGaeb90WithTheD81RecordsAtTheirColumns()
        {
            var stückliste = CreateStückliste();
            stückliste.Projektbezeichnung = "Schule Nord";
            // Uses the export filter's own extension constant, so the file name follows whatever
            // that constant holds.
            string datei = Path.Combine(_programData, "lv" + LeistungsVerzeichnisÜbergabe81.FileExtension);

            new Gaeb1990ExportFilter(new Fortschritt()).ExportiereMaterialAuszug(stückliste, datei);

            // Reads back with code page 1252, so every character, ü included, is one byte, and the
            // byte count check below holds.
            var zeilen = File.ReadAllLines(datei, Encoding.GetEncoding(1252));
            Assert.All(zeilen, zeile => Assert.Equal(80, zeile.Length));
            // Every record is exactly 80 characters followed by a newline, with nothing trailing.
            // With 15 records and a CRLF newline that is 15 × 82 = 1230 bytes.
            Assert.Equal(zeilen.Length * (80 + Environment.NewLine.Length), File.ReadAllBytes(datei).Length);
            // Each of the two positions writes a 21 record followed by its 25 and 26 records,
            // between the header records and the closing 99 record.
            Assert.Equal(new[] { "00", "01", "02", "03", "08", "21", "25", "25", "26", "26", "21", "25", "25", "26", "99" }, zeilen.Select(z => z.Substring(0, 2)));
            // Columns 74–79 carry a six-digit running record number, 000001 up to 000015.
            Assert.Equal(Enumerable.Range(1, 15).Select(n => n.ToString("000000")), zeilen.Select(z => z.Substring(74, 6)));
            Assert.Equal("81L", zeilen[0].Substring(10, 3));
            Assert.Equal("PPPP00000" + "90", zeilen[0].Substring(62, 11));
            Assert.Equal("Schule Nord", zeilen[2].Substring(2, 60).TrimEnd());
            Assert.Equal("EUR   EUR", zeilen[4].Substring(2, 9));
            Assert.Equal("0001     NNN", zeilen[5].Substring(2, 12));
            // The quantity 3 is formatted with the current culture's "0.00", padded to 11
            // characters, and followed by the unit M padded to 4 characters.
            Assert.Equal(3.0.ToString("0.00").PadRight(11) + "M   ", zeilen[5].Substring(23, 15));
            // The short text "Kupferrohr 15x1\nfür Heizung" is split at the newline into records 6
            // and 7.
            Assert.Equal("Kupferrohr 15x1", zeilen[6].Substring(2, 70).TrimEnd());
            Assert.Equal("für Heizung", zeilen[7].Substring(2, 70).TrimEnd());
            // Long-text records put their text at column 5, 55 characters wide. Record 9 holds the
            // second line of the first position's long text.
            Assert.Equal("halbhart, in Stangen zu 5 m", zeilen[9].Substring(5, 55).TrimEnd());
            Assert.Equal("0002", zeilen[10].Substring(2, 4));
            Assert.Equal("00002", zeilen[14].Substring(69, 5));
        }

        [Fact]
        public void TheBillIsExportedAsGaebXmlAndReadBack()
        {
            string datei = Path.Combine(_programData, "lv.X81");

            new GaebXmlExportFilter(new Fortschritt(), _applicationInfo).ExportiereMaterialAuszug(CreateStückliste(), datei);

            // Loads the exported file with the GAEB XML object model to check the structure it
            // contains.
            var gaeb = tgGAEB.LoadFromFile(datei);
            Assert.Equal(_applicationInfo.ProductName, gaeb.GAEBInfo.ProgName);
            Assert.Equal(tgAwardDP.Item81, gaeb.Award.DP);
            Assert.Equal("EUR", gaeb.Award.AwardInfo.Cur);
            // All positions sit under a single category labelled Installationen.
            var titel = (tgBoQCtgy)Assert.Single(gaeb.Award.BoQ.BoQBody.Items);
            Assert.Equal("Installationen", ((tgspan)titel.LblTx.Items[0].Items[0]).Value);
            var items = ((tgItemlist)Assert.Single(titel.BoQBody.Items)).Items.Cast<tgItem>().ToList();
            // Items are numbered with two digits in bill order.
            Assert.Equal(new[] { "01", "02" }, items.Select(item => item.RNoPart));
            Assert.Equal(3m, items[0].Items[0]);
            Assert.Equal("M", items[0].QU);
            var text = (tgCompleteText)items[0].Description.Item1;
            Assert.Equal("Kupferrohr 15x1\nfür Heizung", ((tgspan)text.OutlineText.OutlTxt[0].Items[0].Items[0]).Value);
            Assert.Equal("Kupferrohr nach DIN EN 1057\nhalbhart, in Stangen zu 5 m", ((tgspan)((tgp)text.DetailTxt[0].Items[0]).Items[0]).Value);
            // The second breakdown level has length 2, which fits the two-digit item numbers
            // checked above.
            Assert.Equal("2", gaeb.Award.BoQ.BoQInfo.BoQBkdn[1].Length);
        }
    }
}
