/*
 * Reads article records from catalog databases. Open creates an in-memory SQLite connection and
 * attaches every *.katalog file in a folder, using the file name without extension as the schema
 * name. GetArtikel uses the ProductId's Hersteller to pick that schema and queries the article
 * together with its long text. Open must run before GetArtikel, and Dispose can be called
 * repeatedly.
 */
using System;
using System.IO;
using System.Linq;
using Talrovel.Product.Contracts;
using Talrovel.Product.Reports.Materialauszug;
using Talrovel.Services;

using ZalroZo.Engine.Infos;

using SQLite;

namespace Talrovel.Product.Repositories
{
    public class ArtikelRepository : IDisposable
    {
        private const string DefaultPath = "Database";
        /// <summary>
        /// {0} is filled with the schema name and ? is bound to the article number; the columns map
        /// onto Artikel properties by name, with Langtext coming from the LEFT JOIN.
        /// </summary>
        private const string ArtikelView = @"SELECT [tblArtikel].*,
                                                [tblLangtext].[Langtext]
                                            FROM [{0}].[Artikel] AS tblArtikel
                                                LEFT JOIN [{0}].[Langtext] AS tblLangtext ON [tblArtikel].[Langtextschluessel] = [tblLangtext].[LangtextNr]
                                            WHERE ARtikelNr=?"; 
        #region Private Fields

        private SQLiteConnection _Connection;
        private string _KatalogPath;

        #endregion Private Fields

        #region Public Methods

        public string GetKatalogPath()
        {
            return Path.Combine(ServiceLocator.Resolve<IApplicationInfo>().Directories.ProgramData, DefaultPath);
        }

        /// <summary>
        /// Öffnet die Datanormkataloge
        /// </summary>
        /// <param name="katalogPath">Der Ordner in welchem die Kataloge enthalten sind, sonst der zuletzt geöffnete oder der Standardordner.</param>
        public void Open(string katalogPath = null)
        {
            // Precedence is the explicit argument, then the folder of the last Open, then
            // ProgramData\Database.
            _KatalogPath = katalogPath ?? _KatalogPath ?? GetKatalogPath();
            // The files are listed before Dispose, so if the folder is missing and this throws,
            // the previous connection stays open.
            var katalogDateien = Directory.GetFiles(_KatalogPath, "*.katalog");
            // Closes any earlier connection, so reopening attaches the catalogs from scratch.
            Dispose();
            _Connection = new SQLiteConnection(":memory:");
          
            foreach (var katalogDatei in katalogDateien)
            {
                var attachDbText = "ATTACH DATABASE ? as ?";
                // File name and alias are bound as parameters; "X.katalog" is attached as schema
                // "X".
                _Connection.Execute(attachDbText, katalogDatei, Path.GetFileNameWithoutExtension(katalogDatei));
            }
        }

        public Artikel GetArtikel(ProductId productId)
        {
            if (_Connection == null)
            {
                throw new InvalidOperationException("Open vergessen?");
            }
            // Doubling "]" keeps the manufacturer inside one bracketed identifier, and null
            // becomes an empty name. If no catalog was attached under that name, the query fails
            // and throws.
            var viewStatement = string.Format(ArtikelView, (productId.Hersteller ?? string.Empty).Replace("]", "]]"));
            // SingleOrDefault returns null when there is no row and throws when more than one row
            // matches.
            return _Connection.Query<Artikel>(viewStatement, productId.ArtikelNr).SingleOrDefault();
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
