/*
 * Builds the complete GAEB 1990 record list for exchange phase 81 from a Stückliste and writes it
 * to a file. All building happens in the constructor. Header records 00, 01, 02, 03 and 08 come
 * first. Then each position gets a 21 record, followed by one 25 record per short-text line and
 * one 26 record per long-text line. A final 99 record holds the position count. Every record draws
 * its number from one shared counter, so numbering follows the order in which records are appended
 * to Lines, and Write emits them in that order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten;
using Talrovel.Services.UserInterface;
using ZalroZo.Engine.Services;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990
{
    // ReSharper disable InconsistentNaming
    public class LeistungsVerzeichnisÜbergabe81
    {
        /// <summary>
        /// Starts at 0 and is incremented before use, so the first record gets 000001.
        /// </summary>
        private int _currentSatznummer;

        public const string FileExtension = ".D81";
        private const string Datenaustauschphase = "81";

        #region Properties

        public string WährungKurz { get; set; }

        public string WährungLang { get; set; }

        public KurzLang KurzLang { get; set; }

        public List<Za> Lines { get; set; }

        // ReSharper disable InconsistentNaming
        public Za00 Za00 { get; set; }

        public Za01 Za01 { get; set; }

        public Za02 Za02 { get; set; }

        public Za21 Za21 { get; set; }

        public List<Za25> Za25s { get; set; }

        public List<Za26> Za26s { get; set; }

        public Za99 Za99 { get; set; }

        public Za03 Za03 { get; set; }

        public Za08 Za08 { get; set; }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Split is called on every position's Kurztext and Langtext, so neither may be null;
        /// ProgressValue rises by one per position.
        /// </summary>
        public LeistungsVerzeichnisÜbergabe81(Stückliste stückliste, IProgressIndicator progressIndicator)
        {
            Lines = new List<Za>();
            KurzLang = KurzLang.L;
            WährungKurz = stückliste.WaehrungKurz;
            WährungLang = stückliste.WaehrungLang;
            string ozmaske = "PPPP00000";

            string versdta = "90";
            string dp = Datenaustauschphase;
            Za00 = new Za00(dp, KurzLang, ozmaske, versdta, GetNextSatznummer());
            Lines.Add(Za00);

            // The dd.MM.yy format gives exactly eight characters, filling the date field at
            // columns 42–49; the name field stays blank.
            Za01 = new Za01(string.Empty, stückliste.Erstellungsdatum.ToString("dd.MM.yy"), GetNextSatznummer());
            Lines.Add(Za01);

            Za02 = new Za02(stückliste.Projektbezeichnung, GetNextSatznummer());
            Lines.Add(Za02);

            Za03 = new Za03(string.Empty, GetNextSatznummer());
            Lines.Add(Za03);

            Za08 = new Za08(WährungKurz, WährungLang, GetNextSatznummer());
            Lines.Add(Za08);

            int itemCount = 0;
            foreach (var item in stückliste.Positionen)
            {
                // These lists are replaced for every position, so afterwards they hold only the
                // last position's text records; Lines keeps all of them.
                Za25s = new List<Za25>();
                Za26s = new List<Za26>();
                itemCount++;
                progressIndicator.ProgressValue++;
                // Position 7 gets "0007"; a Menge of 12.5 becomes "12.50", with the current
                // culture's decimal separator.
                Za21 = new Za21(itemCount.ToString().PadLeft(4, '0'), "N", "N", "N", GetNextSatznummer())
                {
                    Einheit = item.MengenEinheit,
                    Menge = item.Menge.ToString("0.00"),
                };
                Lines.Add(Za21);

                AddKurztexte(item);
                AddLangtexte(item);
            }

            // Three positions give "00003"; an empty list still ends with a 99 record holding
            // "00000".
            Za99 = new Za99(itemCount.ToString("00000"), GetNextSatznummer());
            Lines.Add(Za99);
        }

        #endregion

        void AddKurztexte(StücklistenPosition item)
        {
            // Splitting on CRLF, CR and LF handles any line-break style. StringSplitOptions.None
            // keeps empty entries, so an empty Kurztext still yields one blank 25 record.
            var lines = item.Kurztext.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            foreach (var str in lines)
            {
                var za25 = new Za25(str, GetNextSatznummer());
                Za25s.Add(za25);
                Lines.Add(za25);
            }
        }

        void AddLangtexte(StücklistenPosition item)
        {
            var lines = item.Langtext.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            foreach (var str in lines)
            {
                var za26 = new Za26(str, GetNextSatznummer());
                Za26s.Add(za26);
                Lines.Add(za26);
            }
        }

        internal void Write(string fileName)
        {
            // Windows-ANSI (1252) auf jeder Laufzeit: ein Byte je Zeichen, damit jeder Satz 80 Spalten behält
            File.WriteAllLines(fileName, Lines.Select(l => l.Line.ToString()), System.Text.Encoding.GetEncoding(1252));
        }

        /// <summary>
        /// Above 999999 the text grows to seven digits, and the record types keep only its first
        /// six.
        /// </summary>
        private string GetNextSatznummer()
        {
            _currentSatznummer++;
            return _currentSatznummer.ToString("000000", CultureInfo.InvariantCulture);
        }
    }
}
