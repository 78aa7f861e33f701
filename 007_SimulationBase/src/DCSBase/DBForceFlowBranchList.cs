/*
 * Replaces the list contents with one DBForceFlowBranch for each row of ForceFlowBranchList. It
 * copies the identification, coefficient and branch DN columns, decodes the optional picture and
 * keeps the Function text for compilation on first use.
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

  internal class DBForceFlowBranchList : List<DBForceFlowBranch>
  {
    public void LoadBranches(DbConnection conn)
    {
      Clear();
      // Sorted by DNBranch1 descending, so branches with the largest first-branch DN come first.
      using (DbCommand comm = conn.CreateCommand("select * from ForceFlowBranchList order by DNBranch1 desc"))
      {
        DbDataReader reader;
        reader = comm.ExecuteReader();

        while (reader.Read())
        {
          DBForceFlowBranch b = new DBForceFlowBranch();
          b.ID        = (string)reader["Key"];
          b.Type      = reader["Symbol"].ToString();
          b.Catalog   = (string)reader["Company"];
          b.DN        = (Int32)reader["DN"];
          b.DNFlag    = (Int32)reader["DNFlag"];
          // These unboxing casts need double columns; a column of another numeric type throws
          // InvalidCastException.
          b.MaxScale  = (Double)reader["MaxScale"];
          b.DPG       = (Double)reader["dpg"];
          b.VN        = (Double)reader["vn"];
          b.DPG_A     = (Double)reader["dpg_a"];
          b.VN_A      = (Double)reader["vn_a"];
          b.DNBranch1 = (Int32)reader["DNBranch1"];
          b.DNFlagBranch1 = (Int32)reader["DNFlagBranch1"];
          b.DNBranch2 = (Int32)reader["DNBranch2"];
          b.DNFlagBranch2 = (Int32)reader["DNFlagBranch2"];

          // A missing, empty or undecodable picture leaves Image null and the branch is still
          // added.
          if (reader["Picture"] != System.DBNull.Value)
          {
            byte[] im = (byte[])reader["Picture"];
            if ((im != null) && (im.Length > 0))
            {
              MemoryStream ms = new MemoryStream(im);
              try
              {
                // Named b2 because b already holds the branch being filled.
                Bitmap b2 = (Bitmap)Image.FromStream(ms);
                b2.MakeTransparent();
                b.Image = b2;
                ms.Close();
              }
              catch { }
              finally
              {
                if (ms != null) ms.Dispose();
              }
            }
          }

          // A DBNull Function becomes an empty string, so the branch then uses its formulas.
          b.code = reader["Function"].ToString();
          this.Add(b);
        }
        reader.Close();
      }
    }	 
  }
}
