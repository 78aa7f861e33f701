/*
 * Replaces the list contents with one DBFlushingValve for each row of FlushingValveList. It copies
 * scalar fields, splits the adjustment labels, decodes the optional picture and keeps the Function
 * text for later compilation.
 */
namespace Talrovel.SimulationBase.DBObjects
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using System.Data.Common;
  using System.IO;
  using System.Drawing;
  using System.Windows.Forms;
  using System.CodeDom.Compiler;
  using Talrovel.SimulationBase.Properties;

  internal class DBFlushingValveList : List<DBFlushingValve>
  {
    public void LoadValves(DbConnection conn)
    {
      Clear();
      // Sorted by key, then DN, so records with the same key are adjacent in ascending DN order.
      using (DbCommand comm = conn.CreateCommand("select * from FlushingValveList order by [KEY], [DN]"))
      {
        DbDataReader reader;
        reader = comm.ExecuteReader();

        while (reader.Read())
        {
          DBFlushingValve v = new DBFlushingValve();
          v.ID = (string)reader["Key"];
          v.Type = reader["Symbol"].ToString();
          v.Catalog = (string)reader["Company"];
          v.DN = (Int32)reader["DN"];
          v.DNFlag = (Int32)reader["DNFlag"];
          // Splits on ";", so "10;20;30" gives three labels and an empty column gives one empty
          // label.
          v.Adjustments = ((string)reader["Adjustments"]).Split(";".ToCharArray());
          v.MinScale = (Int32)reader["MinScale"];
          v.MaxScale = (Int32)reader["MaxScale"];
          v.FixVolume = (Double)reader["FixVolume"];

          // A missing, empty or undecodable picture leaves Image null without stopping the load.
          if (reader["Picture"] != System.DBNull.Value)
          {
            byte[] im = (byte[])reader["Picture"];
            if ((im != null) && (im.Length > 0))
            {
              MemoryStream ms = new MemoryStream(im);
              try
              {
                Bitmap b = (Bitmap)Image.FromStream(ms);
                b.MakeTransparent();
                v.Image = b;
                ms.Close();
              }
              catch { }
              finally
              {
                if (ms != null) ms.Dispose();
              }
            }
          }

          // Stored unparsed and compiled only when IValve is first read; a DBNull column becomes
          // an empty string, which means no characteristic code.
          v.code = reader["Function"].ToString();
          this.Add(v);
        }
        reader.Close();
      }
    }	
  }
}
