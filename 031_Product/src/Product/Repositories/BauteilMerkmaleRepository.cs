/*
 * Wraps one SQLite database of component features, by default ProgramData\Database\KtsData.db.
 * GetArtikelId runs caller-supplied SQL and maps each row onto ProductId; Open must be called
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Talrovel.Product.Contracts;
using Talrovel.Services;

using ZalroZo.Engine.Infos;

using SQLite;

namespace Talrovel.Product.Repositories
{
    public class BauteilMerkmaleRepository : IDisposable
    {
        private const string DefaultDatabase = @"Database\KtsData.db";

        #region Private Fields

        private SQLiteConnection _Connection;

        #endregion Private Fields

        #region Public Methods

        public string GetDatabaseFileName()
        {
            return Path.Combine(ServiceLocator.Resolve<IApplicationInfo>().Directories.ProgramData, DefaultDatabase);
        }

        /// <summary>
        /// Öffnet die Datenbank der Bauteilmerkmale
        /// </summary>
        /// <param name="databasePath">Die Datenbankdatei, sonst die Standarddatenbank.</param>
        public void Open(string databasePath = null)
        {
            // Opens the given file, or the default database when databasePath is null.
            _Connection = new SQLiteConnection(databasePath ?? GetDatabaseFileName());
        }

        public IEnumerable<ProductId> GetArtikelId(string sql, params object[] sqlParams)
        {
            if (_Connection == null)
            {
                throw new InvalidOperationException("Open vergessen?");
            }
            // The SQL text runs as given, and sqlParams are bound to its ? placeholders in order,
            // so values belong in sqlParams rather than in the text.
            return _Connection.Query<ProductId>(sql, sqlParams);
        }

        public void Dispose()
        {
            if (_Connection != null)
            {
                _Connection.Dispose();
                _Connection = null;
            }
        }

        #endregion Public Methods
    }
}
