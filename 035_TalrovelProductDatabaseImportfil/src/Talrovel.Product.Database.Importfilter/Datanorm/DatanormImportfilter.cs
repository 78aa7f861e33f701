/*
 * Imports a Datanorm text file into an SQLite database. GetSatzarten reads the version from the
 * file's first line and creates, by reflection, every concrete SatzartProzessor of that version.
 * ImportFile registers these by record type and, inside one transaction, lets each one drop and
 * recreate its table and prepare its insert. It then hands every line after the first to the
 * processor for that line's first character. Once the last line is done, each processor's
 * ImportBeenden runs, so buffered data is written before the commit.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Talrovel.Product.Database.Importfilter.Datanorm;
using Talrovel.Services.UserInterface;
using Talrovel.Util.Exceptions;

namespace Talrovel.Product.Database.Importfilter.Datanorm
{
   
    public enum DatanormFileVersion
    {
        Version4,
        Version5
    }

    public class DatanormImportfilter
    {
        /// <summary>
        /// Maps the one-character record type to its processor. RegistriereSatzarten fills it;
        /// CreateTables, ImportRecord and ImportRecords read it.
        /// </summary>
        private readonly Dictionary<string, SatzartProzessor> _Satzarten = new Dictionary<string, SatzartProzessor>();

        private readonly IProgressIndicator _ProgressIndicator;

        /// <summary>
        /// Zero-based index of the line being imported; ImportRecords starts it at 1.
        /// </summary>
        private int _AktuelleZeile;
        private int _AnzahlZeilen;

        public DatanormImportfilter(IProgressIndicator progressIndicator)
        {
            _ProgressIndicator = progressIndicator;
        }

        /// <summary>
        /// Returns Version5 if the first line starts with "V;050;". Otherwise it returns Version4
        /// if the two characters at index 123 start with "04". A missing or empty file, or a first
        /// line shorter than 125 characters, throws inside the try. Like an unmatched header, that
        /// ends in InvalidFileOperationException.
        /// </summary>
        public static DatanormFileVersion GetFileVersion(string importFileName)
        {
            try
            {
                using (var reader = new StreamReader(importFileName))
                {
                    var firstLine = reader.ReadLine();

                    if (firstLine.StartsWith("V;050;"))
                    {
                        return DatanormFileVersion.Version5;
                    }

                    if (firstLine.Substring(123, 2).StartsWith("04"))
                    {
                        return DatanormFileVersion.Version4;
                    }
                }
            }
            catch
            {
                // ignored
            }

            throw new InvalidFileOperationException(string.Format("Die Datei {0} ist keine gültige Datanorm Datei.", importFileName));
        }

        public IEnumerable<SatzartProzessor> GetSatzarten(string importFileName)
        {
            if(!File.Exists(importFileName))
            {
                throw new InvalidUserOperationException(string.Format("Die Datei '{0}' kann nicht importiert werden, da sie nicht gefunden wurde.", importFileName), false);
            }

            var version = GetFileVersion(importFileName);

            // Creates every non-abstract SatzartProzessor subclass in this assembly through its
            // public parameterless constructor and keeps those whose Version matches the file. The
            // query is lazy, so the instances are created only when RegistriereSatzarten
            // enumerates them.
            return Assembly.GetExecutingAssembly().GetTypes()
                    .Where(type => typeof(SatzartProzessor).IsAssignableFrom(type) && !type.IsAbstract)
                    .Select(type => Activator.CreateInstance(type) as SatzartProzessor)
                    .Where(sa => sa.Version == version);
        }

        public void ImportFile(string fileName, SQLiteConnection con)
        {
            RegistriereSatzarten(GetSatzarten(fileName));

            // If anything below throws, the transaction is disposed without Commit. The dropped
            // and recreated tables and any inserted rows are then rolled back.
            using (var transaction = con.BeginTransaction())
            {
                CreateTables(con);

                ImportRecords(fileName);
                transaction.Commit();
            }
        }

        /// <summary>
        /// The connection is returned already open; the caller owns it and passes it to ImportFile.
        /// </summary>
        public SQLiteConnection CreateConnection(string fileName)
        {
            var con = new SQLiteConnection("Data Source=" + fileName);
            con.Open();
            return con;
        }

        internal void CreateTables(SQLiteConnection con)
        {
            foreach (var sa in _Satzarten.Values)
            {
                sa.PrepareStatements(con);
            }
        }

        private void ImportRecord(string record)
        {
            if (record.Length < 1)
            {
                return;
            }
            // The first character selects the processor; lines whose type has no registered
            // processor are skipped without error.
            var satzArt = record.Substring(0, 1);
            if (_Satzarten.ContainsKey(satzArt))
            {
                _Satzarten[satzArt].ImportRecord(record);
            }
        }

        private void ImportRecords(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new Exception(string.Format("Kann Datei {0} nicht öffnen", fileName));
            }

            var lines = File.ReadAllLines(fileName, Encoding.GetEncoding(850));

            _AnzahlZeilen = lines.Length;

            _ProgressIndicator.StartWork(string.Format("Importiere Datei {0} ...", fileName), _AnzahlZeilen);

            // Starting at index 1 skips the header line that GetFileVersion inspects.
            _AktuelleZeile = 1;
        
            while (_AktuelleZeile < _AnzahlZeilen)
            {
                var rec = lines[_AktuelleZeile];
                try
                {
                    ImportRecord(rec);

                    // Progress is reported only at indices 100, 200 and so on.
                    if (_AktuelleZeile % 100 == 0)
                    {
                        _ProgressIndicator.ProgressValue = _AktuelleZeile;
                        _ProgressIndicator.Description = string.Format("{0} von {1} Zeilen importiert.", _AktuelleZeile, _AnzahlZeilen);
                    }
                }
                catch (Exception ex)
                {
                    // Adds one to give a one-based line number: a failure at index 5 is reported
                    // as "Zeile 6".
                    throw new Exception(string.Format("Fehler beim Import der Zeile {0}: {1}", _AktuelleZeile + 1, ex.Message), ex);
                }

                _AktuelleZeile++;
            }

            // Runs after the last line, so processors that buffer across lines, such as the long
            // text ones, write their pending row.
            foreach (var sa in _Satzarten.Values)
            {
                sa.ImportBeenden();
            }
        }

        private void RegistriereSatzarten(IEnumerable<SatzartProzessor> handler)
        {
            foreach (var sa in handler)
            {
                // Dictionary.Add throws on a duplicate key. Only one processor per record type may
                // be registered, and registering again on the same instance throws.
                _Satzarten.Add(sa.SatzArt, sa);
            }
        }
    }
}
