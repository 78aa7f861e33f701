/*
 * Base class for record-type processors. A subclass sets its record type, version and SQL texts in
 * its constructor. PrepareStatements then creates the table and prepares the insert command.
 * ImportRecord is called once per matching line, and ImportBeenden once after the last line. The
 * prepared command is released through the standard dispose pattern.
 */
using System;
using System.Data.SQLite;

namespace Talrovel.Product.Database.Importfilter.Datanorm
{
    public abstract class SatzartProzessor : IDisposable
    {
        protected SQLiteCommand _PreparedInsertCommand; 

        public string SatzArt { get; protected set; }
        public abstract void ImportRecord(string record);

       public string SqlCreateTableCommand { get; protected set; }

        public string SqlDeleteCommand { get; protected set; }

        public string SqlInsertCommand { get; protected set; }

        public string SqlUpdateCommand { get; protected set; }

        public DatanormFileVersion Version { get; protected set; }

        /// <summary>
        /// Schreibt nach dem letzten Satz der Datei, was noch aussteht.
        /// </summary>
        public virtual void ImportBeenden()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Must run before ImportRecord, which uses _PreparedInsertCommand. The create text may
        /// hold several statements, as the DROP and CREATE pairs in the subclasses do, and all of
        /// them run in this one call.
        /// </summary>
        public virtual void PrepareStatements(SQLiteConnection con)
        {
            using (var cmd = con.CreateCommand())
            {
                cmd.CommandText = SqlCreateTableCommand;
                cmd.ExecuteNonQuery();
            }

            _PreparedInsertCommand = con.CreateCommand();
            _PreparedInsertCommand.CommandText = SqlInsertCommand;
            _PreparedInsertCommand.Prepare();
        }

        public SatzartProzessor(string satzart, DatanormFileVersion version)
        {
            Version = version;
            SatzArt = satzart;
        }

        /// <summary>
        /// Releases only the managed command, and only on an explicit Dispose; the finalizer path
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(_PreparedInsertCommand != null)
                {
                    _PreparedInsertCommand.Dispose();
                    _PreparedInsertCommand = null;
                }
            }
        }

        ~SatzartProzessor()
        {
            Dispose(false);
        }
    }
}
