/*
 * Imports Datanorm files into SQLite catalogues and reads the tables back with plain queries. The
 * cases are a version 5 file with articles, long texts, working times and graphics, a version 4
 * file with two-column long texts, a damaged record reported by its line, and a file of unknown
 * version that is refused. Each test instance works in its own temporary folder, which Dispose
 * removes with its contents.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Talrovel.Product.Database.Importfilter.Datanorm;
using Talrovel.Util.Exceptions;
using Xunit;

namespace Product.Tests.Product
{
    public class DatanormImportTests : IDisposable
    {
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "datanorm-" + Guid.NewGuid().ToString("N"));

        public DatanormImportTests()
        {
            Directory.CreateDirectory(_directory);
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// Each row becomes its values joined by "|" in column order; a NULL column (DBNull) turns
        /// into an empty string.
        /// </summary>
        private List<string> Query(string katalog, string sql)
        {
            var rows = new List<string>();
            // Opens its own connection for each query and closes it when done.
            using (var con = new SQLiteConnection("Data Source=" + katalog))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var values = new object[reader.FieldCount];
                            reader.GetValues(values);
                            rows.Add(string.Join("|", values));
                        }
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void ADatanorm5FileIsImportedWithArticlesLongTextsWorkingTimesAndGraphics()
        {
            string datei = Datanorm.Write(_directory, "sanitaer.001", Datanorm.Version5);
            string katalog = Path.Combine(_directory, "Sanitaer.katalog");

            // The version is detected from the file's header before anything is imported.
            Assert.Equal(DatanormFileVersion.Version5, DatanormImportfilter.GetFileVersion(datei));
            Datanorm.Import(datei, katalog);

            Assert.Equal(new[] { "R15|Kupferrohr 15x1|für Heizung|M|1234|LT1", "V15|Ventil DN 15|Durchgang|ST|2550|LT2" },
                Query(katalog, "SELECT ArtikelNr, Kurztext1, Kurztext2, Mengeneinheit, Preis, Langtextschluessel FROM Artikel ORDER BY ArtikelNr"));
            // The numbered T lines of one key are joined into one text with "\n" between them.
            Assert.Equal(new[] { "LT1|Kupferrohr nach DIN EN 1057\nhalbhart, in Stangen zu 5 m", "LT2|Ventil mit Voreinstellung\nGehäuse aus Rotguß" },
                Query(katalog, "SELECT LangtextNr, Langtext FROM Langtext ORDER BY LangtextNr"));
            Assert.Equal(new[] { "R15|1|2|15" }, Query(katalog, "SELECT ArtikelNr, Merker1, Merker2, Arbeitseinheit FROM Arbeitszeit"));
            // The graphic's name and extension, given as separate fields, are stored as one file
            // name, rohr.png.
            Assert.Equal(new[] { "B1|1|rohr.png" }, Query(katalog, "SELECT GraphicId, Anbindeart, Filename FROM Graphic"));
        }

        [Fact]
        public void ADatanorm4FileIsImportedWithArticlesAndTwoColumnLongTexts()
        {
            string datei = Datanorm.Write(_directory, "heizung.001", Datanorm.Version4);
            string katalog = Path.Combine(_directory, "Heizung.katalog");

            Assert.Equal(DatanormFileVersion.Version4, DatanormImportfilter.GetFileVersion(datei));
            Datanorm.Import(datei, katalog);

            Assert.Equal(new[] { "H20|Heizkörper 600|Typ 22|ST|19900|HK600" },
                Query(katalog, "SELECT ArtikelNr, Kurztext1, Kurztext2, Mengeneinheit, Preis, Langtextschluessel FROM Artikel"));
            // Each version 4 long-text line carries two text columns. The first line gives two
            // lines of text; the second gives one, since its second column is empty.
            Assert.Equal(new[] { "HK600|Heizkörper aus Stahlblech\npulverbeschichtet\nmit Wandkonsolen" },
                Query(katalog, "SELECT LangtextNr, Langtext FROM Langtext"));
        }

        [Fact]
        public void ARecordThatCannotBeImportedIsReportedWithItsLine()
        {
            // The file holds the header, a good article, then an article record cut short on the
            // third line.
            string datei = Datanorm.Write(_directory, "kaputt.001", Datanorm.Version5[0], Datanorm.Version5[1], "A;N;R16;Kupferrohr 16x1");

            // Assert.Throws requires the exact type Exception, not a subclass.
            var ex = Assert.Throws<Exception>(() => Datanorm.Import(datei, Path.Combine(_directory, "Kaputt.katalog")));
            // The line number counts from 1 and includes the header.
            Assert.StartsWith("Fehler beim Import der Zeile 3: ", ex.Message);
        }

        [Fact]
        public void AFileOfUnknownVersionIsRefused()
        {
            // The same version 4 header as in the sample, but with 03 in the version position.
            string datei = Datanorm.Write(_directory, "alt.001", "V 01010113Heizung AG".PadRight(123) + "03EUR", "A;N;H20");

            var ex = Assert.Throws<InvalidFileOperationException>(() => Datanorm.Import(datei, Path.Combine(_directory, "Alt.katalog")));
            Assert.Equal(string.Format("Die Datei {0} ist keine gültige Datanorm Datei.", datei), ex.Message);
        }
    }
}
