/*
 * Replaces the list contents with one DBConsumer for each row of the ConsumerList table. Each row
 * supplies key, symbol, company, DN, flag and an optional picture blob that is decoded into a
 * bitmap.
 */
namespace Talrovel.SimulationBase.DBObjects
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

	using System.Data.Common;
  using System.IO;
  using System.Drawing;
  using DCSInterfaces;
  using System.Windows.Forms;
  using System.CodeDom.Compiler;
  using Talrovel.SimulationBase.Properties;

  internal class DBConsumerList : List<DBConsumer>
  {
    public void LoadConsumers(DbConnection conn)
    {

      // Clearing first makes a reload replace the list rather than append to it.
      Clear();
      using (DbCommand comm = conn.CreateCommand("select * from ConsumerList"))
      {
        DbDataReader reader;
        reader = comm.ExecuteReader();

        while (reader.Read())
        {
          DBConsumer c = new DBConsumer();
          // The direct casts throw on DBNull or a different column type; Symbol uses ToString,
          // which turns DBNull into an empty string.
          c.ID = (string)reader["Key"];
          c.Type = reader["Symbol"].ToString();
          c.Catalog = (string)reader["Company"];
          c.DN = (Int32)reader["DN"];
          c.DNFlag = (Int32)reader["DNFlag"];
          
          // DBNull or an empty blob leaves Image null; a blob that fails to decode is swallowed by
          // the empty catch, and the row is still added without a picture.
          if (reader["Picture"] != System.DBNull.Value)
          {
            byte[] im = (byte[])reader["Picture"];
            if ((im != null) && (im.Length > 0))
            {
              MemoryStream ms = new MemoryStream(im);
              try
              {
                // Decodes the blob, makes the bitmap's default transparent colour transparent and
                // stores it.
                Bitmap b = (Bitmap)Image.FromStream(ms);
                b.MakeTransparent();
                c.Image = b;
                ms.Close();
              }
              catch { }
              finally
              {
                // The stream is disposed on both the success and failure paths.
                if (ms != null) ms.Dispose();
              }
            }
          }
          this.Add(c);
        }
        reader.Close();
      }
    }	
  }
}
