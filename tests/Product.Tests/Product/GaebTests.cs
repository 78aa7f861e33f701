/*
 * Checks the GAEB exports of the bill of materials. Two tests export a parts list as GAEB XML into
 * a temporary file and read it back with the generated tg classes. They then inspect the first
 * item list under the first category. A third test checks the column layout of single GAEB 90
 * records.
 */
using System;
using System.IO;
using System.Linq;
using Talrovel.Product.Reports.Materialauszug;
using Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten;
using Talrovel.Product.Reports.Materialauszug.ExportFilter.GaebXml;
using Xunit;
using ZalroZo.Engine.Infos;

namespace Product.Tests.Product
{
    public class GaebTests
    {
        [Fact]
        public void TheGaebXmlPositionNumbersOfAHundredPositionsHaveThreeDigits()
        {
            var stückliste = new Stückliste();
            // A hundred positions need three digits for their numbers, so the item level's
            // breakdown length is 3 and numbering runs from "001" to "100".
            for (int i = 0; i < 100; i++)
            {
                stückliste.Add(new StücklistenPosition { Kurztext = "Position", Langtext = "Text" });
            }
            // GetTempFileName creates an empty file; the export writes into it, and the file is
            // deleted once it has been read back.
            string datei = Path.GetTempFileName();

            new GaebXmlExportFilter(new Fortschritt(), new ApplicationInfo(typeof(GaebTests).Assembly)).ExportiereMaterialAuszug(stückliste, datei);

            var gaeb = tgGAEB.LoadFromFile(datei);
            File.Delete(datei);
            // The casts follow the structure the export writes: the first item of the body is a
            // category whose body holds the item list.
            var itemlist = (tgItemlist)((tgBoQCtgy)gaeb.Award.BoQ.BoQBody.Items[0]).BoQBody.Items[0];
            Assert.Equal("3", gaeb.Award.BoQ.BoQInfo.BoQBkdn[1].Length);
            Assert.Equal(new[] { "001", "100" }, new[] { itemlist.Items.Cast<tgItem>().First().RNoPart, itemlist.Items.Cast<tgItem>().Last().RNoPart });
        }

        [Fact]
        public void ASecondGaebXmlExportNumbersItsPositionsAndIdsFromTheStart()
        {
            var stückliste = new Stückliste();
            stückliste.Add(new StücklistenPosition { Kurztext = "Position", Langtext = "Text" });
            string datei = Path.GetTempFileName();
            var filter = new GaebXmlExportFilter(new Fortschritt(), new ApplicationInfo(typeof(GaebTests).Assembly));

            filter.ExportiereMaterialAuszug(stückliste, datei);
            // The same filter instance writes twice into the same file; the result has the id
            // "ID0" and a single position numbered "01".
            filter.ExportiereMaterialAuszug(stückliste, datei);

            var gaeb = tgGAEB.LoadFromFile(datei);
            File.Delete(datei);
            var itemlist = (tgItemlist)((tgBoQCtgy)gaeb.Award.BoQ.BoQBody.Items[0]).BoQBody.Items[0];
            Assert.Equal("ID0", gaeb.Award.BoQ.ID);
            Assert.Equal("01", itemlist.Items.Cast<tgItem>().Single().RNoPart);
        }

        [Fact]
        public void TheFieldsOfAGaeb90RecordKeepTheirOwnColumns()
        {
            var za21 = new Za21("0001", "N", "N", "N", "000001") { Einheit = "Stk", Ta = "A", Tb = "B", Textsyst = "T" };
            var za99 = new Za99("00001", "000002") { Pauschmi = "J", Pausch = "123456789012", Skonto = "0300", Zafrist = "14" };
            var za20 = new Za20("000003") { Ta = "A" };

            // Za21: from column 34 come the unit "Stk" padded to seven characters, then Ta, Tb and
            // Textsyst, one character each.
            Assert.Equal("Stk    ABT", za21.Line.ToString().Substring(34, 10));
            // Za99: from column 50 come Pauschmi, the twelve digits of Pausch, Skonto, Zafrist and
            // "00001", then the first two characters of "000002", whose field starts at column 74.
            Assert.Equal("J1234567890120300140000100", za99.Line.ToString().Substring(50, 26));
            // Za20: the record type sits at columns 0–1, Ta at column 14 and the last constructor
            // argument at columns 74–79.
            Assert.Equal(new[] { "20", "A", "000003" }, new[] { za20.Line.ToString(0, 2), za20.Line.ToString(14, 1), za20.Line.ToString(74, 6) });
        }
    }
}
