namespace Talrovel.SimulationBase.DBObjects
{
  using System;
  using System.Configuration;
  using System.Data.Common;
  using System.Data.OleDb;
  using System.Data.SQLite;
  using System.IO;

  /// <summary>
  /// Verbindung zum Armaturenkatalog: DCS.MDB über Jet (OleDb, nur unter Windows) oder DCS.db über SQLite.
  /// Die Einstellung "DCSCatalogue" (appSettings) wählt "Jet" oder "SQLite"; ohne sie wird Jet genommen,
  /// wenn DCS.MDB im Verzeichnis liegt, sonst SQLite.
  /// </summary>
  internal static class DCSCatalogue
  {
    public const string SQLiteFileName = "DCS.db";

    /// <summary>
    /// Erzeugt die (noch geschlossene) Verbindung zum Katalog im Verzeichnis.
    /// </summary>
    /// <param name="jetConnectionString">Verbindung zu DCS.MDB über Jet.</param>
    /// <param name="dir">Verzeichnis des Katalogs.</param>
    public static DbConnection CreateConnection(string jetConnectionString, string dir)
    {
      string provider = ConfigurationManager.AppSettings["DCSCatalogue"];
      if (string.IsNullOrEmpty(provider))
        provider = File.Exists(Path.Combine(dir, "DCS.MDB")) ? "Jet" : "SQLite";

      if (string.Compare(provider, "Jet", true) == 0)
        return new OleDbConnection(jetConnectionString);
      return new SQLiteConnection(string.Format("Data Source={0};Read Only=True", Path.Combine(dir, SQLiteFileName)));
    }

    /// <summary>
    /// Befehl mit der Abfrage auf der Verbindung.
    /// </summary>
    public static DbCommand CreateCommand(this DbConnection conn, string sql)
    {
      DbCommand comm = conn.CreateCommand();
      comm.CommandText = sql;
      return comm;
    }
  }
}
