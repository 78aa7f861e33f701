/*
 * Holds one project's model (boilers, force-flow systems, two sets of calculation parameters and
 * the parts catalogue) and runs simulation, disinfection, XML load and save, and text reports over
 * it. The constructor fills the catalogue lists from the DCS.MDB database beside the assembly and
 * from pump files in two folders, so creating an instance reads from disk. Three flags track
 * state: parameter setters go through Modified(), which sets isModified and clears isSimulated and
 * isDisinfected; Simulation and Disinfect set their flag only when the run was not cancelled; Save
 * clears isModified. talrovelParams holds the default parameter set and currentParams the
 * project's working copy, which Reset overwrites from the defaults. Messages, progress, logging
 * and flowpath selection reach the caller through events raised by internal helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Talrovel.SimulationBase.DBObjects;
using Talrovel.SimulationBase.Pumps;
using Talrovel.SimulationBase.Pumps.Pumps;
using Talrovel.SimulationBase.Pumps.Sizing;
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    public class DCSData
    {
        /// <summary>
        /// Plain field with a default of 0.1; the Tolerance setter does not call Modified, so
        /// changing it leaves the simulated state intact.
        /// </summary>
        double tolerance = 0.1;
        /// <summary>
        /// Written to the root's version attribute by Save; Load rejects a file whose version
        /// attribute is present and differs from this value.
        /// </summary>
        string version = "1.0";
        DCSCover cover = new DCSCover();
        /// <summary>
        /// Only stored and exposed here; like Tolerance, setting it does not mark the project
        /// modified.
        /// </summary>
        int animationTime = 20;

        bool isModified = false;
        bool isSimulated = false;
        bool isDisinfected = false;
        public bool IsModified { get { return isModified; } }
        public bool IsSimulated { get { return isSimulated; } }
        public bool IsDisinfected { get { return isDisinfected; } }

        public double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }

        /// <summary>
        /// Central invalidation point: every parameter setter below calls it, so any change both
        /// flags unsaved edits and discards the simulated and disinfected status, which forces a
        /// new run before results count again.
        /// </summary>
        public void Modified()
        {
            isModified = true;
            isSimulated = false;
            isDisinfected = false;
        }

        DCSDataMode mode = DCSDataMode.Normal;
        /// <summary>
        /// Unlike Modified(), a mode change clears isSimulated but keeps isDisinfected as it was;
        /// assigning the current mode does nothing.
        /// </summary>
        public DCSDataMode Mode
        {
            get { return mode; }
            set { if (value != mode) { mode = value; isModified = true; isSimulated = false; } }
        }

        public string Version { get { return version; } }

        public DCSCover Cover { get { return cover; } }

        public int AnimationTime
        {
            get { return animationTime; }
            set { animationTime = value; }
        }

        /// <summary>
        /// Because the catalogue is loaded here, any failure to open the database or read pump
        /// files surfaces as an exception from the constructor.
        /// </summary>
        public DCSData()
        {

            LoadDB();
        }

        #region Database:

        internal DBValveList DBValves = new DBValveList();
        internal DBFlushingValveList DBFlushingValves = new DBFlushingValveList();
        internal DBForceFlowBranchList DBForceFlowBranches = new DBForceFlowBranchList();
        internal List<PumpData> DBPumps = new List<PumpData>();
        internal DBConsumerList DBConsumers = new DBConsumerList();
        public PumpSizing pumpSizing = new PumpSizing();


        /// <summary>
        /// Reads the catalogue tables over one open connection in the order valves, flushing
        /// valves, force-flow branches, consumers; pumps come from files rather than from the
        /// connection, via LoadPumps.
        /// </summary>
        void LoadDB()
        {
            String AppPath = Path.GetDirectoryName(this.GetType().Assembly.Location);
            String path_db = Path.Combine(AppPath, "DCS.MDB");

            String dbstring = String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password=<DB_PASSWORD>", path_db);
            // The application folder is passed along with the connection string; the connection is
            // opened here and closed after all lists are filled.
            DbConnection conn = DCSCatalogue.CreateConnection(dbstring, AppPath);
            conn.Open();


            DBValves.LoadValves(conn);
            DBFlushingValves.LoadValves(conn);
            DBForceFlowBranches.LoadBranches(conn);
            LoadPumps();
            DBConsumers.LoadConsumers(conn);

            conn.Close();
        }

        #endregion

        #region Simulation:

        BoilerList boilers = new BoilerList();
        ForceFlowList forceflows = new ForceFlowList();
        DCSMessageList msgList_Boiler = new DCSMessageList();
        DCSMessageList msgList_ForceFlow = new DCSMessageList();

        /// <summary>
        /// talrovelParams is the default set stored under the params element in files;
        /// currentParams is the project's working copy, edited by the properties below and written
        /// under the projectparams element.
        /// </summary>
        DCSDataParams talrovelParams = new DCSDataParams();
        DCSDataParams currentParams = new DCSDataParams();


        public event DCSProgressDelegate Progress;
        /// <summary>
        /// Each On* helper raises its event only when a handler is attached; handlers run
        /// synchronously on the thread doing the work, so a slow handler slows the run.
        /// </summary>
        internal void OnProgress(Symbols.Boiler boiler, double MaxDiff, Flowpath flowpath, int tickcount)
        {
            if (Progress != null)
            {
                Progress(boiler, new DCSProgressEventArgs(MaxDiff, flowpath, tickcount));
            }
        }

        public event DCSLogDelegate Log;
        internal void OnLog(String message, Color color)
        {
            if (Log != null)
            {
                Log(new DCSLogEventArgs(message, color));
            }
        }

        public event DCSSelectFlowpathDelegate SelectFlowpath;
        internal void OnSelectFlowpath(Flowpath flowpath)
        {
            if (SelectFlowpath != null)
            {
                SelectFlowpath(new DCSSelectFlowpathEventArgs(flowpath));
            }
        }


        public BoilerList Boilers
        {
            get { return boilers; }
        }

        public ForceFlowList ForceFlows
        {
            get { return forceflows; }
        }

        public DCSMessageList Messages_Boiler { get { return msgList_Boiler; } }
        public DCSMessageList Messages_ForceFlow { get { return msgList_ForceFlow; } }


        /// <summary>
        /// True when either list held at least one message after the last refresh or clear.
        /// </summary>
        public bool HasMessages
        {
            get
            {
                return msgList_Boiler.Count > 0 || msgList_ForceFlow.Count > 0;
            }
        }

        /// <summary>
        /// Restores default parameters through Reset, which also invalidates the simulation flags,
        /// and then resets every boiler and force-flow system.
        /// </summary>
        public void ResetAll()
        {
            Reset();
            foreach (Boiler boiler in boilers)
                boiler.ResetAll();
            foreach (ForceFlowBase forceflow in forceflows)
                forceflow.ResetAll();
        }
        /// <summary>
        /// Copies the default set into the existing currentParams object rather than replacing it,
        /// then calls Modified(); DisableValves, Tolerance and Mode live outside currentParams and
        /// keep their values.
        /// </summary>
        public void Reset()
        {
            currentParams.Assign(talrovelParams);
            Modified();
        }

        /// <summary>
        /// Setters of this kind change currentParams only when the new value differs, so assigning
        /// the same value neither marks the project modified nor discards results: Twwa from 5 to 5
        /// is a no-op, 5 to 6 calls Modified().
        /// </summary>
        public int Twwa
        {
            get
            {
                return currentParams.twwa;
            }

            set
            {
                if (value != currentParams.twwa)
                {
                    currentParams.twwa = value;
                    Modified();
                }
            }
        }



        public int Twza
        {
            get
            {
                return currentParams.twza;
            }

            set
            {
                if (value != currentParams.twza)
                {
                    currentParams.twza = value;
                    Modified();
                }
            }
        }

        public double VMax
        {
            get { return currentParams.vMax; }
            set
            {
                if (value != currentParams.vMax)
                {
                    currentParams.vMax = value;
                    Modified();
                }
            }
        }

        public double MaxTempDiff
        {
            get { return currentParams.maxTempDiff; }
            set
            {
                if (value != currentParams.maxTempDiff)
                {
                    currentParams.maxTempDiff = value;
                    Modified();
                }
            }
        }

        public double vMaxFlushingSystem
        {
            get { return currentParams.vMaxFlushingSystem; }
            set
            {
                if (value != currentParams.vMaxFlushingSystem)
                {
                    currentParams.vMaxFlushingSystem = value;
                    Modified();
                }
            }
        }
        public double MaxFlushingtime
        {
            get { return currentParams.MaxFlushingtime; }
            set
            {
                if (value != currentParams.MaxFlushingtime)
                {
                    currentParams.MaxFlushingtime = value;
                    Modified();
                }
            }
        }

        /// <summary>
        /// Held outside currentParams, so Reset and the change log do not cover it, though changing
        /// it still invalidates results.
        /// </summary>
        bool disableValves = false;
        public bool DisableValves
        {
            get { return disableValves; }
            set
            {
                if (value != disableValves)
                {
                    disableValves = value;
                    Modified();
                }
            }
        }

        /// <summary>
        /// Set by CancelSimulation and cleared at the start of each run; Simulation and Disinfect
        /// test it only after all their loops finish, so stopping mid-run depends on the boiler and
        /// force-flow code reading it.
        /// </summary>
        internal bool cancelSimulation = false;
        private bool simulationRunning = false;

        public bool SimulationRunning { get { return simulationRunning; } }


        /// <summary>
        /// Runs every boiler, then every force-flow system, in list order. Only the boiler messages
        /// are cleared up front; both lists are rebuilt and isSimulated set only when the run was
        /// not cancelled, so after a cancel the force-flow messages from the previous run remain.
        /// The finally block clears simulationRunning even if a boiler throws.
        /// </summary>
        public void Simulation()
        {
            cancelSimulation = false;
            simulationRunning = true;
            isSimulated = false;
            Messages_Boiler.Clear();

            try
            {
                foreach (Boiler boiler in boilers)
                {
                    boiler.Simulation();
                }

                foreach (ForceFlowBase forceflow in forceflows)
                    forceflow.Simulate();

                if (!cancelSimulation)
                {
                    RefreshMessages();
                    isSimulated = true;
                }

            }
            finally
            {
                simulationRunning = false;
            }
        }
        public event EventHandler OnRefreshMessages;
        /// <summary>
        /// Rebuilds both lists from scratch by collecting each boiler's and each force-flow
        /// system's current messages, then notifies listeners; it is called after successful runs
        /// and after Load.
        /// </summary>
        internal void RefreshMessages()
        {
            msgList_Boiler.Clear();
            msgList_ForceFlow.Clear();
            foreach (Boiler boiler in boilers)
                msgList_Boiler.AddRange(boiler.GetMessages());
            foreach (ForceFlowBase forceflow in forceflows)
                msgList_ForceFlow.AddRange(forceflow.GetMessages());

            if (OnRefreshMessages != null)
                OnRefreshMessages(this, new EventArgs());
        }



        /// <summary>
        /// Only raises the flag and does not wait for the run to stop; SimulationRunning shows when
        /// it has ended.
        /// </summary>
        public void CancelSimulation()
        {
            cancelSimulation = true;
        }

        /// <summary>
        /// Empties the boiler list without changing any state flag.
        /// </summary>
        public void Clear()
        {
            boilers.Clear();
        }


        /// <summary>
        /// Overload chain: Disinfect() uses 70.0 as temperature and Disinfect(temp) passes 0.1 as
        /// tolerance.
        /// </summary>
        public void Disinfect()
        {
            Disinfect(70.0);
        }

        public void Disinfect(double temp)
        {
            Disinfect(temp, 0.1);
        }

        /// <summary>
        /// Mirrors Simulation but runs only the boilers, passing each the target temperature;
        /// force-flow systems are not processed. A completed, uncancelled run sets both
        /// isDisinfected and isSimulated and rebuilds the messages; simulationRunning is cleared in
        /// finally.
        /// </summary>
        public void Disinfect(double temp, double tolerance)
        {
            cancelSimulation = false;
            simulationRunning = true;
            isDisinfected = false;

            try
            {
                foreach (Boiler boiler in boilers)
                {
                    boiler.Disinfect(temp);
                }

                if (!cancelSimulation)
                {
                    RefreshMessages();
                    isDisinfected = true;
                    isSimulated = true;
                }
            }
            finally
            {
                simulationRunning = false;
            }
        }

        /// <summary>
        /// Visits every ThermValve of every section of every boiler; neither this nor
        /// ResetThermValves calls Modified(), so the state flags are left as they were.
        /// </summary>
        public void OptimizeThermValves()
        {
            foreach (Boiler boiler in boilers)
            {
                foreach (Section section in boiler.Sections)
                {
                    foreach (ThermValve thermvalve in section.ThermValves)
                    {
                        thermvalve.Optimize();
                    }
                }
            }
        }

        public void ResetThermValves()
        {
            foreach (Boiler boiler in boilers)
            {
                foreach (Section section in boiler.Sections)
                {
                    foreach (ThermValve thermvalve in section.ThermValves)
                    {
                        thermvalve.SetDefaultAdjustment();
                    }
                }
            }
        }

        #endregion

        #region load/save:

        /// <summary>
        /// Builds a fresh document: the root carries the version and disinfect attributes, then the
        /// cover, the default params, the project params, the boilers and the force flows are
        /// appended in that order. Only isModified is cleared afterwards; isSimulated is not
        /// stored, so a loaded file always starts unsimulated.
        /// </summary>
        public void Save(string filename)
        {
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");

            XmlDocument doc = new XmlDocument();

            doc.LoadXml(@"<?xml version='1.0' encoding='UTF-8'?><dcs/>");


            XmlAttribute verAttr = doc.CreateAttribute("version");
            verAttr.Value = version;
            doc.DocumentElement.Attributes.Append(verAttr);

            cover.Write(doc.DocumentElement);



            //append disinfect to root:
            XmlAttribute disinfectAttr = doc.CreateAttribute("disinfect");
            // Stored as the literal strings true or false; Load accepts only the exact value true.
            if (isDisinfected)
                disinfectAttr.Value = "true";
            else
                disinfectAttr.Value = "false";
            doc.DocumentElement.Attributes.Append(disinfectAttr);


            {
                //save defaultstuff:
                XmlNode node = doc.CreateElement("params");
                doc.DocumentElement.AppendChild(node);
                talrovelParams.WriteXml(node);
            }

            {
                //save project params:
                XmlNode node = doc.CreateElement("projectparams");
                doc.DocumentElement.AppendChild(node);
                currentParams.WriteXml(node);
            }

            boilers.WriteXml(doc.DocumentElement);
            forceflows.WriteXml(doc.DocumentElement);

            doc.Save(filename);
            isModified = false;

        }

        /// <summary>
        /// Does nothing when the file does not exist. A file without a version attribute is
        /// accepted; one with a different version throws before any state is replaced.
        /// </summary>
        public void Load(string filename)
        {
            if (File.Exists(filename))
            {
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");

                XmlDocument doc = new XmlDocument();
                // Clearing the resolver stops XmlDocument from fetching external resources
                // referenced by the file, such as a DTD.
                doc.XmlResolver = null;
                doc.Load(filename);

                if (doc.DocumentElement.Attributes["version"] != null && doc.DocumentElement.Attributes["version"].Value != version)
                    throw new Exception(Properties.Resources.DCSData_FileVersionError);


                // Cover and default params are replaced by new objects built from their nodes, so
                // references taken earlier from the Cover property no longer reflect the loaded
                // project.
                cover = new DCSCover(doc.DocumentElement.SelectSingleNode("cover"));


                //load default stuff:
                talrovelParams = new DCSDataParams(doc.SelectSingleNode("dcs/params"));

                // Files without a project params node fall back to a copy of the defaults, so the
                // project starts with no parameter entries in the change log.
                XmlNode projectparamsnode = doc.SelectSingleNode("dcs/projectparams");
                if (projectparamsnode != null)
                    currentParams = new DCSDataParams(projectparamsnode);
                else
                    currentParams.Assign(talrovelParams);

                // Both lists are cleared first so loading replaces the model instead of adding to
                // it; ReadXml receives this instance.
                boilers.Clear();
                boilers.ReadXml(this, doc.DocumentElement);

                forceflows.Clear();
                forceflows.ReadXml(this, doc.DocumentElement);

                isModified = false;
                isSimulated = false;//berechnung des Projektes steht noch aus
                isDisinfected = false;
                // The disinfect flag is restored from the file while isSimulated stays false, so a
                // loaded project can report disinfected but not simulated.
                if (doc.DocumentElement.Attributes["disinfect"] != null && doc.DocumentElement.Attributes["disinfect"].Value == "true")
                    isDisinfected = true;

                // Messages are rebuilt from the freshly read objects so HasMessages reflects the
                // loaded project.
                RefreshMessages();

            }

        }

        #endregion

        #region Pumps:

        /// <summary>
        /// Sizes only pumps that have no catalogue pump yet: each becomes a PumpSizingItem with its
        /// VSoll and PSoll, all are measured in one call, and results are matched back to their
        /// pumps through Sender. The cast to object makes that a reference comparison. Each
        /// assigned PumpData goes through AddNewPump, which ignores null and known pumps.
        /// </summary>
        public void CheckPumpSizing()
        {
            List<PumpSizingItem> placeholders = new List<PumpSizingItem>();
            foreach (Boiler boiler in boilers)
            {
                placeholders.AddRange(boiler.Pumps
                    .Where(pump => pump.DBPump == null)
                    .Select(pump => new PumpSizingItem(pump, pump.VSoll, pump.PSoll)));
            }
            pumpSizing.Measure(placeholders);
            

            foreach (Boiler boiler in boilers)
            {
                foreach (Pump pump in boiler.Pumps)
                    foreach (PumpSizingItem p in placeholders)
                        if ((object)pump == p.Sender)
                        {
                            pump.DBPump = p.PumpData;
                            AddNewPump(p.PumpData);
                        }
            }

        }
        /// <summary>
        /// Sizes the given pump even if it already has a catalogue pump, overwriting DBPump with
        /// the result; the Count check guards the index should Measure leave the list empty. A null
        /// result clears DBPump and is not added to the catalogue.
        /// </summary>
        public void MeasurePump(Pump pump)
        {
            List<PumpSizingItem> placeholders = new List<PumpSizingItem>();
            placeholders.Add(new PumpSizingItem(pump, pump.VSoll, pump.PSoll));
            pumpSizing.Measure(placeholders);
            if (placeholders.Count > 0)
            {
                pump.DBPump = placeholders[0].PumpData;
                AddNewPump(placeholders[0].PumpData);
            }
        }


        /// <summary>
        /// Exports one row per boiler with its ID and Tww into a single table of a DataSet named
        /// dcs.
        /// </summary>
        public System.Data.DataSet ToDataSet()
        {
            System.Data.DataSet ds = new System.Data.DataSet("dcs");

            System.Data.DataTable dt = new System.Data.DataTable("boilers ");
            dt.Columns.Add(new System.Data.DataColumn("ID", typeof(String)));
            dt.Columns.Add(new System.Data.DataColumn("tww", typeof(double)));

            foreach (Boiler boiler in boilers)
            {
                System.Data.DataRow dr = dt.NewRow();
                dr["ID"] = boiler.ID;
                dr["tww"] = boiler.Tww;
                dt.Rows.Add(dr);
            }

            ds.Tables.Add(dt);


            return ds;
        }


        /// <summary>
        /// Adds a heading, then one line for each of maxTempDiff, vMax, twwa and twza whose project
        /// value differs from the default, each showing default then project value, followed by
        /// each boiler's own entries.
        /// </summary>
        public void GetChangeLog(StringCollection sc)
        {
            sc.Add(Properties.Resources.DCSData_ChangeLog);
            if (talrovelParams.maxTempDiff != currentParams.maxTempDiff)
                sc.Add(String.Format(Properties.Resources.DCSData_ChangeLog_TempDif, talrovelParams.maxTempDiff, currentParams.maxTempDiff));
            if (talrovelParams.vMax != currentParams.vMax)
                sc.Add(String.Format(Properties.Resources.DCSData_ChangeLog_Speed, talrovelParams.vMax, currentParams.vMax));
            if (talrovelParams.twwa != currentParams.twwa)
                sc.Add(String.Format(Properties.Resources.DCSData_ChangeLog_ZetaTWW, talrovelParams.twwa, currentParams.twwa));
            if (talrovelParams.twza != currentParams.twza)
                sc.Add(String.Format(Properties.Resources.DCSData_ChangeLog_ZetaTWZ, talrovelParams.twza, currentParams.twza));

            foreach (Boiler boiler in boilers)
                boiler.GetChangeLog(sc);
        }
        /// <summary>
        /// Builds the project report in order: totals, a block per boiler, pump power, then yearly
        /// pump work.
        /// </summary>
        public void GetProjectState(StringCollection sc)
        {
            sc.Add(Properties.Resources.DCSData_State_Title);

            int boilerCount = 0;
            int pumpCount = 0;
            int valveCount = 0;
            int thermvalveCount = 0;
            int flowpathes = 0;

            foreach (Boiler boiler in boilers)
            {
                boilerCount++;
                pumpCount += boiler.Pumps.Count;
                flowpathes += boiler.Flowpathes.Count;
                foreach (Section section in boiler.Sections)
                {
                    valveCount += section.Valves.Count;
                    thermvalveCount += section.ThermValves.Count;
                }
            }

            sc.Add(String.Format(
                Properties.Resources.DCSData_State_Overview,
                boilerCount,
                pumpCount,
                valveCount,
                thermvalveCount,
                flowpathes));


            foreach (Boiler boiler in boilers)
            {
                sc.Add(String.Format(Properties.Resources.DCSData_State_Boiler_Title, boiler.ID));

                // Seeds for the per-boiler search: maxV starts at 0 and minTemp at 1000, so a
                // boiler whose sections all have V at or below 0 reports an empty ID for the
                // highest velocity.
                String sID_HighestV = String.Empty;
                double maxV = 0;
                String sID_LowestTemp = String.Empty;
                double minTemp = 1000;
                String flowpath = String.Empty;
                double maxFlowpath = 0;

                foreach (Section section in boiler.Sections)
                {
                    if (section.V > maxV) { sID_HighestV = section.ID; maxV = section.V; }
                    if (section.Tww < minTemp) { sID_LowestTemp = section.ID; minTemp = section.Tww; }
                }

                foreach (Flowpath path in boiler.Flowpathes)
                {
                    // Strict comparison keeps the first flowpath among several sharing the longest
                    // length.
                    if (maxFlowpath < path.Length)
                    {
                        maxFlowpath = path.Length;
                        flowpath = path.ID;
                    }

                }
                sc.Add(String.Format(Properties.Resources.DCSData_State_Boiler_Summary,
                                   maxV, sID_HighestV, minTemp, sID_LowestTemp, flowpath, maxFlowpath));

                double sumDC = 0;
                double sumCopperPipes = 0;
                double sumCopperInliner = 0;
                double sumPlasticInliner = 0;

                // Markers are cleared and then set while walking the flowpaths, so a section
                // shared by several flowpaths adds its LxQw once; two flowpaths both running
                // through a section with LxQw 5 add 5, not 10.
                boiler.Sections.ClearMarker();
                foreach (Flowpath flwpath in boiler.Flowpathes)
                {
                    foreach (Section section in flwpath.Sections)
                        if (section.Mark == false)
                        {
                            sumDC += section.LxQw;
                            section.Mark = true;
                        }
                }

                foreach (Section section in boiler.Sections)
                {
                    // Sections that are not inliner sections, or are inliner sections outside the
                    // TWZ layer, count as copper; only inliner sections in TWZ count as plastic.
                    if (section.IsInlinerSection == false || section.Layer != SectionLayer.TWZ)
                    {
                        // Cross-section from Di times scaled length: with Di 20 and Length 10, 0.2
                        // squared times pi over 4 is 0.0314, times 100 gives about 3.14. The next
                        // line adds the inner surface, 0.02 times pi times 10, about 0.63.
                        sumCopperPipes += (System.Math.Pow(section.Di / 100, 2) * System.Math.PI / 4) * (section.Length * 10);
                        sumCopperInliner += (((section.Di / 1000) * System.Math.PI) * section.Length);
                    }
                    else
                    {
                        // Plastic inliner sections add both the inner surface from Di and the
                        // outer surface from Da, each computed as diameter divided by 1000 times
                        // pi times length.
                        sumPlasticInliner += (((section.Di / 1000) * System.Math.PI) * section.Length);
                        sumPlasticInliner += (((section.Da / 1000) * System.Math.PI) * section.Length);
                    }
                }



                sc.Add(String.Format(Properties.Resources.DCSData_State_Summary,
                    sumDC,
                    sumCopperPipes,
                    sumCopperInliner,
                    sumPlasticInliner,
                    sumCopperInliner + sumPlasticInliner
                    ));

            }


            sc.Add(Properties.Resources.DCSData_State_Pumps_Title);
            foreach (Boiler boiler in boilers)
            {
                foreach (Pump pump in boiler.Pumps)
                {
                    double power = pump.P1;
                    // A P1 of zero or below is treated as unknown and reported with the
                    // not-available text instead of a figure.
                    if (power <= 0)
                        sc.Add(String.Format(Properties.Resources.DCSData_State_Pumps_Power_NotAvailable, pump.Company, pump.Model, pump.Section.ID));
                    else
                        sc.Add(String.Format(Properties.Resources.DCSData_State_Pumps_Power, pump.Company, pump.Model, pump.Section.ID, power));
                }
            }
            sc.Add(Properties.Resources.DCSData_State_Pumps_Work_Title);
            {
                foreach (Boiler boiler in boilers)
                {
                    foreach (Pump pump in boiler.Pumps)
                    {
                        double power = pump.P1;
                        if (power <= 0)
                            sc.Add(String.Format(Properties.Resources.DCSData_State_Pumps_Work_NotAvailable, pump.Company, pump.Model, pump.Section.ID));
                        else
                            sc.Add(String.Format(Properties.Resources.DCSData_State_Pumps_Work, pump.Company, pump.Model, pump.Section.ID, power * 24 * 365 / 1000));
                    }
                }
            }
        }

        /// <summary>
        /// Folder of the shipped pump files beside the assembly; CustomPumpPath is the common
        /// application data folder where newly sized pumps are stored.
        /// </summary>
        public String PumpPath
        {
            get
            {
                String AppPath = Path.GetDirectoryName(this.GetType().Assembly.Location);
                return Path.Combine(AppPath, "ProductData", "Pumps");
            }
        }

        public String CustomPumpPath
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    Path.Combine("Talrovel", "DCS", "Pumps"));
            }
        }

        /// <summary>
        /// A pump counts as known when an entry with the same Company and OrderNumber exists; only
        /// new pumps are written to the custom folder, which is created on demand, and then added
        /// to DBPumps, so the list and the files stay in step.
        /// </summary>
        public void AddNewPump(PumpData newpump)
        {
            if (newpump == null)
                return;

            bool exist = false;
            foreach (PumpData pump in DBPumps)
            {
                if (pump.Company == newpump.Company &&
                    pump.OrderNumber == newpump.OrderNumber)
                {
                    exist = true;
                }
            }


            if (!exist)
            {
                if (!Directory.Exists(CustomPumpPath))
                    Directory.CreateDirectory(CustomPumpPath);

                newpump.SaveToFile(CustomPumpPath);
                DBPumps.Add(newpump);
            }
        }
        /// <summary>
        /// Reloads the catalogue from scratch: shipped files first, then custom ones; unlike
        /// AddNewPump, no duplicate check is made here.
        /// </summary>
        public void LoadPumps()
        {
            DBPumps.Clear();
            LoadPumpsFromPath(PumpPath);
            LoadPumpsFromPath(CustomPumpPath);
        }

        /// <summary>
        /// Searches the folder and all its subfolders for files with the .pump extension and adds
        /// one PumpData per file; a missing folder adds nothing.
        /// </summary>
        public void LoadPumpsFromPath(String path)
        {
            if (Directory.Exists(path))
            {
                String[] pumpDirs = Directory.GetFiles(path, "*.pump", SearchOption.AllDirectories);
                foreach (String pdir in pumpDirs)
                {
                    DBPumps.Add(PumpData.FromFile(pdir));
                }
            }

        }
        #endregion
    }
}
