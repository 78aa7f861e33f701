/*
 * Holds sample Datanorm files in two formats, writes them in code page 850 and imports one into a
 * catalogue file through the import filter, using a progress indicator that shows nothing.
 */
using System;
using System.IO;
using System.Text;
using Talrovel.Product.Database.Importfilter.Datanorm;
using Talrovel.Services.UserInterface;

namespace Product.Tests.Product
{
    /// <summary>
    /// Writes Datanorm files (code page 850) and imports them into catalogues.
    /// </summary>
    internal static class Datanorm
    {
        /// <summary>
        /// Semicolon-separated records: a header, two articles pointing at long-text keys LT1 and
        /// LT2, the long-text lines for those keys numbered 1 and 2, one working-time record and
        /// one graphic record for R15.
        /// </summary>
        public static readonly string[] Version5 =
        {
            "V;050;Sanitär GmbH;Preisliste 2013;EUR",
            "A;N;R15;Kupferrohr 15x1;für Heizung;M;1;1;1234;R1;10;101;KUPFER15;;;;4711;CU15;4000000000015;;1;12;;LT1;;;;;1;LT1",
            "A;N;V15;Ventil DN 15;Durchgang;ST;1;1;2550;R2;20;201;VENTIL15;;;;4712;V15;4000000000022;;1;13;;LT2;;;;;1;LT2",
            "T;N;LT1;1;;Kupferrohr nach DIN EN 1057",
            "T;N;LT1;2;;halbhart, in Stangen zu 5 m",
            "T;N;LT2;1;;Ventil mit Voreinstellung",
            "T;N;LT2;2;;Gehäuse aus Rotguß",
            "C;N;ARBA;R15;1;2;15",
            "G;N;B1;R15;1;rohr;png",
        };

        /// <summary>
        /// The header is fixed-width: the text is padded to 123 characters so that the two
        /// characters after it, 04, sit in a fixed position; the unknown-version test changes them
        /// to 03.
        /// </summary>
        public static readonly string[] Version4 =
        {
            "V 01010113Heizung AG".PadRight(123) + "04EUR",
            "A;N;H20;1;Heizkörper 600;Typ 22;1;1;ST;19900;R3;30;HK600",
            "T;N;HK600;1;;;Heizkörper aus Stahlblech;;;pulverbeschichtet",
            "T;N;HK600;2;;;mit Wandkonsolen;;;",
        };

        public static string Write(string directory, string name, params string[] lines)
        {
            string fileName = Path.Combine(directory, name);
            // Characters such as ä, ü and ß are written as code page 850 bytes.
            File.WriteAllLines(fileName, lines, Encoding.GetEncoding(850));
            return fileName;
        }

        public static void Import(string datanormFile, string katalogFile)
        {
            var importfilter = new DatanormImportfilter(new Fortschritt());
            // Disposing the connection after the import closes the catalogue before the tests
            // query it.
            using (var con = importfilter.CreateConnection(katalogFile))
            {
                importfilter.ImportFile(datanormFile, con);
            }
        }
    }

    /// <summary>
    /// A progress indicator without a window.
    /// </summary>
    internal class Fortschritt : IProgressIndicator
    {
        /// <summary>
        /// The setter discards the value; there is no window to show.
        /// </summary>
        public bool IsVisible { set { } }
        public bool IsCancelButtonEnabled { get; set; }
        public bool IsCanceled { get; set; }
        public bool IsIndeterminate { get; set; }
        public string Description { get; set; }
        public int ProgressValue { get; set; }
        public int ProgressMaximum { get; set; }
        public int ProgressMinimum { get; set; }

        /// <summary>
        /// Resets the count to 0 for each new piece of work.
        /// </summary>
        public void StartWork(string description = "In Arbeit...", int progressMaximum = 0)
        {
            Description = description;
            ProgressMaximum = progressMaximum;
            ProgressValue = 0;
        }

        public void StepNext(string description = null)
        {
            ProgressValue++;
        }
    }
}
