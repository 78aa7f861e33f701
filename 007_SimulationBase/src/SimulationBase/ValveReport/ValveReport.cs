/*
 * Builds a printable valve report. GetPrintData loads all catalogue lists from the database file
 * and turns one list into table records, each with a rendered chart. StartReport hands the result
 * to a ListPrintServer, using layout files from the application's Reporting folder. Records of
 * every report type share one table and the same four field names.
 */
using System.IO;
using System.Data.Common;
using System.Drawing;

using Talrovel.PrintServer;
using Talrovel.SimulationBase.DBObjects;

using System.Windows.Forms;

namespace Talrovel.SimulationBase.ValveReport
{
	public class ValveReport
	{
		/// <summary>
		/// Filled by LoadDB from the database before every report.
		/// </summary>
		internal DBValveList DBValves = new DBValveList();
        internal DBFlushingValveList DBFlushingValves = new DBFlushingValveList();
        internal DBForceFlowBranchList DBForceFlowBranches = new DBForceFlowBranchList();
        internal DBConsumerList DBConsumers = new DBConsumerList();

		public void StartReport(IWin32Window AOwner, ReportType reportType)
		{
			using (ListPrintServer ps = new ListPrintServer())
			{
                // The report definition and layout are looked up beside the executable, while the
                // database is found beside this assembly.
                string p1 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"Reporting\define\valvereport.xml");
                string p2 = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"Reporting\reports\Simulation\valvereport.lst");
                PrintDocument pd = GetPrintData(reportType);
                if(pd!=null)
				    ps.PrintReport(p1, p2, "Ventil Report", AOwner.Handle, pd);
			}
		}

		private void LoadDB()
		{
            // All four lists are loaded in turn over one open connection, which is closed
            // afterwards.
            string szFileName = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "DCS.MDB");

            DbConnection LiteralConnection = DCSCatalogue.CreateConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + szFileName + ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD", Path.GetDirectoryName(szFileName));
			LiteralConnection.Open();

			DBValves.LoadValves(LiteralConnection);
            DBFlushingValves.LoadValves(LiteralConnection);
            DBForceFlowBranches.LoadBranches(LiteralConnection);
            DBConsumers.LoadConsumers(LiteralConnection);

			LiteralConnection.Close();
		}

		private PrintDocument GetPrintData(ReportType reportType)
		{
            LoadDB();
			PrintDocument doc = new PrintDocument();
			Table tbl = doc.TableList.Add("Valves", "Ventile");

		    // A report type without a case leaves the table empty.
		    switch (reportType)
		    {
                case ReportType.Valves:
                    DBValvePictureCreator valveCreator = new DBValvePictureCreator();
                    foreach (DBValve valve in DBValves)
                    {
                        Record record = tbl.RecordSet.Add();
                        record.Fields.Add("ID", valve.ID);
                        record.Fields.Add("DN", valve.DN);
                        record.Fields.Add("DefaultAdjustment", valve.DefaultAdjustment);
                        // Each chart is a new 600x400 bitmap stored as the record's Image field.
                        record.Fields.Add("Image", valveCreator.CreateDBValveBitmap(new Size(600, 400), valve));
                    }
			        break;
                case ReportType.Branches:
                    DBForceFlowPictureCreator forceFlowCreator = new DBForceFlowPictureCreator();
                    foreach (DBForceFlowBranch branch in DBForceFlowBranches)
                    {
                        Record record = tbl.RecordSet.Add();
                        record.Fields.Add("ID", branch.ID);
                        record.Fields.Add("DN", branch.DN);
                        // Branches have no default adjustment in this table, so 0 is written.
                        record.Fields.Add("DefaultAdjustment", 0);
                        record.Fields.Add("Image", forceFlowCreator.CreateDBValveBitmap(new Size(600, 400), branch));
                    }
			        break;
                case ReportType.FluchingValves:
                    DBFlushingValvePictureCreator flushingCreator = new DBFlushingValvePictureCreator();
                    foreach (DBFlushingValve valve in DBFlushingValves)
                    {
                        // A flushing valve gets one record per adjustment string. double.Parse
                        // uses the current culture and throws on text it cannot read, which ends
                        // the whole report build.
                        foreach (string adjustment in valve.Adjustments)
                        {
                            Record record = tbl.RecordSet.Add();
                            double adj = double.Parse(adjustment);
                            record.Fields.Add("ID", valve.ID);
                            record.Fields.Add("DN", valve.DN);
                            record.Fields.Add("DefaultAdjustment", adj);
                            record.Fields.Add("Image", flushingCreator.CreateDBValveBitmap(new Size(600, 400), valve, adj));
                        }
                    }
			        break;
		    }
			return doc;
		}
	}

}
