using System;
using System.Collections.Generic;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.IO;

namespace Talrovel.Util.Database
{
    public class SqliteConnectionStringBuilder
    {
        /// <summary>
        /// Only successful reads are stored, so a failing path is checked again on every call. Keys
        /// are the paths exactly as passed in, so two spellings of the same file are checked
        /// separately.
        /// </summary>
        private static readonly Dictionary<string, bool> CheckedDbFiles = new Dictionary<string, bool>();

        public static string CreateConnectionString(string databaseFileName, string modelName)
        {
            CheckIfDbIsReadable(databaseFileName);

            // The builder only formats the "Data Source=..." part and quotes the file name where
            // needed.
            var sqlBuilder = new SqlConnectionStringBuilder { DataSource = databaseFileName };

            var entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = "System.Data.SQLite";
            entityBuilder.ProviderConnectionString = sqlBuilder.ToString();
            entityBuilder.Metadata = @"res://*/" + modelName + ".csdl|res://*/" + modelName + ".ssdl|res://*/" + modelName + ".msl";

            return entityBuilder.ToString();
        }

        /// <summary>
        /// Tries opening the database via reading from the database file from the file system.
        /// If this fails an Exception will be thrown.
        /// </summary>
        /// <param name="filePath">Path of the database file to try to open</param>
        private static void CheckIfDbIsReadable(string filePath)
        {
            bool dbIsReadable;
            if (!CheckedDbFiles.TryGetValue(filePath, out dbIsReadable))
            {
                // A file that does not exist passes without an exception and is not stored.
                if (File.Exists(filePath))
                {
                    try
                    {
                        // Open database file for reading
                        using (var dbFileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            // Load 512-byte into buffer to ensure read access
                            var headerBytes = new byte[512];
                            // A zero-length file reads 0 bytes. It is not stored, and no exception
                            // is thrown.
                            if (dbFileStream.Read(headerBytes, 0, headerBytes.Length) > 0)
                                // If we could successfully read a byte we can assume that the database file is OK to open
                                CheckedDbFiles.Add(filePath, true);
                        }
                    }
                    catch (UnauthorizedAccessException uaex)
                    {
                        // Only access-denied errors get this message; other IO errors propagate
                        // unchanged.
                        throw new UnauthorizedAccessException(string.Format("Bitte überprüfen Sie, ob Sie die erforderlichen Rechte zum Öffnen der Datenbankdatei '{0}' haben.", filePath), uaex);
                    }
                }
            }
        }
    }
}
