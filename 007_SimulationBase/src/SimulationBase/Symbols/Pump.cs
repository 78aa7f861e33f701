/*
 * Represents one pump in a section and works out the pressure it delivers at the section's flow.
 * It keeps two parameter sets: a baseline (talrovelParams) and a working copy (currentParams), and
 * Reset copies the baseline back over the working copy. An optional database pump record (dbpump)
 * supplies levels, curves, model and voltage. With a record, pressure follows either one level's
 * characteristic curve or a constant ΔP held between the weakest and strongest level curves;
 * without one, the entered ΔP is used directly. Disinfect mode overrides the level, mode and ΔP
 * getters. Setters that change a value call DCSData.Modified().
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Drawing;
using System.Xml;
using System.Globalization;
using DCSPumps = Talrovel.SimulationBase.Pumps.Pumps;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// DCS Pumpe.
    /// </summary>
    public class Pump : Symbol
    {
        /// <summary>
        /// Pumpen Parameter.
        /// </summary>
        internal PumpParams talrovelParams = new PumpParams();

        /// <summary>
        /// Pumpen Parameter.
        /// </summary>
        internal PumpParams currentParams = new PumpParams();

        #region Properties

        /// <summary>
        /// Pumpenflußraten
        /// </summary>
        private FlowPathList flowpathes = new FlowPathList();

        /// <summary>
        /// Firma.
        /// </summary>
        public string Company
        {
            // Writes straight into currentParams without raising Modified and without looking up
            // the database record again; SetDBPump, via Reset or Assign, picks up the new company.
            get { return currentParams.company; }
            set { currentParams.company = value; }
        }

        /// <summary>
        /// Bestellnummer.
        /// </summary>
        public string OrderNumber
        {
            // Like Company, this only changes the lookup key; dbpump is re-resolved only when
            // SetDBPump runs.
            get { return currentParams.ordernumber; }
            set { currentParams.ordernumber = value; }
        }

        /// <summary>
        /// Pumpentypbezeichnung.
        /// </summary>
        public string Model
        {
            get
            {
                // An empty string stands in when no database record is attached.
                if (dbpump == null)
                    return string.Empty;
                else
                    return dbpump.Model;
            }
        }

        /// <summary>
        /// Spannung.
        /// </summary>
        public string Voltage
        {
            get
            {
                if (dbpump == null)
                    return string.Empty;
                else
                    return dbpump.Voltage;
            }
        }

        /// <summary>
        /// Aktuelle Pumpenstufe.
        /// </summary>
        public string LevelID
        {
            get 
            {
                // In Disinfect mode with a record, the level with the highest starting head is
                // reported, and the stored levelID is left untouched, so it comes back once the
                // mode changes.
                if ((section.Boiler.DCSData.Mode == DCSDataMode.Disinfect) && (DBPump != null))
                    return MaxLevel.ID;
                else
                    return currentParams.levelID; 
            }
            set 
            {
                // This comparison is case-sensitive, and Modified is raised only on a real change,
                // so assigning the same ID again does not mark the data dirty.
                if (string.Compare(currentParams.levelID, value, false) != 0)
                {
                    currentParams.levelID = value;
                    section.Boiler.DCSData.Modified();
                }
            }
        }

        /// <summary>
        /// Differenzdruck in Pa.
        /// </summary>
        public double DeltaP
        {
            get 
            {
                // Only pumps without a record are boosted here, for example a stored 20000 Pa
                // becomes 30000 Pa; pumps with a record get the Disinfect effect through PumpMode
                // and Level instead.
                if ((section.Boiler.DCSData.Mode == DCSDataMode.Disinfect) && (DBPump == null))
                    return 1.5 * currentParams.deltaP;
                else
                    return currentParams.deltaP; 
            }
            set 
            {
                // This is an exact double comparison, so Modified fires only when the value
                // differs.
                if (currentParams.deltaP != value)
                {
                    currentParams.deltaP = value;
                    section.Boiler.DCSData.Modified();
                }
            }
        }

        /// <summary>
        /// Elektrische Leistungsaufnahme in kW.
        /// </summary>
        public double P1
        {
            get {
                if (dbpump == null)
                    return 0;
                else
                {
                    // The record computes the electrical input from the section flow in l/h and
                    // the current delivery pressure P.
                    return dbpump.CalcP1(V, P);
                }
            }
        }

        public PumpMode PumpMode
        {
            get 
            {
                // Disinfect mode with a record forces curve operation, which together with Level
                // returning MaxLevel runs the pump on its strongest curve.
                if ((section.Boiler.DCSData.Mode == DCSDataMode.Disinfect) && (DBPump != null))
                    return PumpMode.CharacteristicLine;

                // Without a record the stored mode is ignored, and CalcP then returns DeltaP.
                if (dbpump == null)
                    return PumpMode.DeltaPConstant;
                else
                    return currentParams.pumpMode; 
            }
            set 
            {
                if (value != currentParams.pumpMode)
                {
                    currentParams.pumpMode = value;
                    section.Boiler.DCSData.Modified();
                }
            }
        }

        /// <summary>
        /// Pumpendaten aus der Datenbank.
        /// Nicht aus der Pumpendatenbank => null.
        /// </summary>
        private DCSPumps.PumpData dbpump;

        /// <summary>
        /// Pumpendaten aus der Datenbank.
        /// </summary>
        public DCSPumps.PumpData DBPump
        {
            get { return dbpump; }
            // The setter only reacts to a different reference. Setting null clears the level.
            // Setting a record fills an empty level and then applies defaults for its control type
            // through the property setters, so Modified is raised where values change.
            set
            {
                if (dbpump != value)
                {
                    dbpump = value;
                    if (dbpump == null)
                        currentParams.levelID = string.Empty;
                    else
                    {
                        // For curve-type pumps this default is overwritten below by RatedLevel, so
                        // it only persists for the ΔP-controlled types.
                        if (string.Compare(currentParams.levelID, string.Empty, false) == 0)
                            currentParams.levelID = dbpump.Levels[dbpump.Levels.Count - 1].ID;

                        switch (dbpump.ControlType)
                        {
                            case DCSPumps.PumpControlType.VariableDeltaP:
                            case DCSPumps.PumpControlType.ConstantDeltaP:
                                PumpMode = PumpMode.DeltaPConstant;
                                // The pressure setpoint read from the "p" attribute becomes the
                                // constant ΔP.
                                DeltaP = PSoll;
                                break;

                            case DCSPumps.PumpControlType.CharacteristicLine:
                                PumpMode = PumpMode.CharacteristicLine;
                                LevelID = dbpump.RatedLevel;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setzt die Pumpendaten wieder zurück.
        /// </summary>
        public void ResetAll()
        {
            // Delegates to Reset.
            Reset();
        }

        /// <summary>
        /// Setzt die Pumpendaten wieder zurück.
        /// </summary>
        public void Reset()
        {
            // The copy must run before SetDBPump, because the lookup reads company and order
            // number from currentParams. Modified is raised even when nothing changed.
            currentParams.Assign(talrovelParams);
            SetDBPump();

            section.Boiler.DCSData.Modified();
        }

        /// <summary>
        /// Pumpenstufe.
        /// </summary>
        public DCSPumps.PumpLevel Level
        {
            get
            {
                // In Disinfect mode this returns MaxLevel, which is null when there is no record.
                if (section.Boiler.DCSData.Mode == DCSDataMode.Disinfect)
                    return MaxLevel;

                if (DBPump == null)
                    return null;
                else
                    return DBPump.GetLevel(currentParams.levelID);
            }
        }

        /// <summary>
        /// Kleinste Pumpenstufe.
        /// </summary>
        public DCSPumps.PumpLevel MinLevel
        {
            get
            {
                // The search starts at NaN, so the first level with a non-empty curve is always
                // taken. After that, a level replaces it only when its first curve point is
                // strictly lower. For example, first heads of 30000, 18000 and 25000 select the
                // second level. Levels with empty curves are skipped, and if every curve is empty
                // the result is null.
                if ((DBPump == null) || (DBPump.Levels.Count < 1))
                    return null;
                else
                {
                    // Jetzt müssen wir tatsächlich nach dem Minimum suchen,
                    // denn es muss nicht mit der kleinsten Level auch der kleinste Druck verbunden sein.
                    double hmin = double.NaN;
                    DCSPumps.PumpLevel level = null;
                    foreach (DCSPumps.PumpLevel l in dbpump.Levels)
                    {
                        if ((l.Curve.Count > 0) && ((double.IsNaN(hmin)) || (l.Curve[0].H < hmin)))
                        {
                            hmin = l.Curve[0].H;
                            level = l;
                        }
                    }
                    return level;
                }
            }
        }

        /// <summary>
        /// Größte Pumpenstufe.
        /// </summary>
        public DCSPumps.PumpLevel MaxLevel
        {
            get
            {
                if ((DBPump == null) || (DBPump.Levels.Count < 1))
                    return null;
                else
                {
                    // Jetzt müssen wir tatsächlich nach dem Maximum suchen,
                    // denn es muss nicht mit der größten Level auch der größte Druck verbunden sein.
                    double hmax = 0;
                    DCSPumps.PumpLevel level = null;
                    foreach (DCSPumps.PumpLevel l in dbpump.Levels)
                    {
                        // hmax starts at 0, so a level is chosen only if its first head is above
                        // 0, and on equal heads the earlier level is kept.
                        if ((l.Curve.Count > 0) && (l.Curve[0].H > hmax))
                        {
                            hmax = l.Curve[0].H;
                            level = l;
                        }
                    }
                    return level;
                }
            }
        }

        /// <summary>
        /// Fördermenge in l/h.
        /// </summary>
        public double V
        {
            get { return section.Vs_lh; }
        }

        /// <summary>
        /// Förderdruck in Pa.
        /// </summary>
        public double P
        {
            // Evaluates CalcP at the section's current flow.
            get { return CalcP(section.Vs_lh); }
        }

        /// <summary>
        /// Förderdruck in Pa.
        /// </summary>
        public double CalcP(double V)
        {
            // Without a record this returns the DeltaP property, including the 1.5 factor in
            // Disinfect mode.
            if (DBPump == null)
                return DeltaP;

            switch (PumpMode)
            {
                case PumpMode.CharacteristicLine:
                    // The active level's curve value at flow V is returned directly as the
                    // pressure.
                    return Level.GetH(V);

                case PumpMode.DeltaPConstant:
                    double hmin = MinLevel.GetH(V);
                    double hmax = MaxLevel.GetH(V);
                    // The stored ΔP (not the DeltaP property) is clamped into the band between the
                    // two curves at this flow. With hmin 12000 and hmax 40000, a stored 50000
                    // gives 40000, 8000 gives 12000 and 25000 stays 25000. Max is applied last, so
                    // hmin wins if the curves cross.
                    return Math.Max(Math.Min(hmax, currentParams.deltaP), hmin);

                // Any other mode yields 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Sollwert der Fördermenge.
        /// </summary>
        public double VSoll
        {
            // VSoll and PSoll are plain setpoints: they raise no Modified and are persisted as the
            // "v" and "p" attributes.
            get { return vSoll; }
            set { vSoll = value; }
        }
        private double vSoll;

        /// <summary>
        /// Sollwert des Förderdrucks.
        /// </summary>
        public double PSoll
        {
            get { return pSoll; }
            set { pSoll = value; }
        }
        private double pSoll;

        /// <summary>
        /// Flußraten der Pumpe.
        /// </summary>
        public FlowPathList Flowpathes
        {
            get { return flowpathes; }
        }

        #endregion

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="section">Sektion.</param>
        public Pump(Section section)
            : base(section)
        {
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="section">Sektion.</param>
        /// <param name="node">Node.</param>
        public Pump(Section section, XmlNode node)
            : base(section, node)
        {
            // en-US makes '.' the decimal separator on every machine, which matches WriteXml. A
            // missing attribute leaves its setpoint at 0.
            CultureInfo en_us = new CultureInfo("en-US");

            // Pumpenleistung.
            if (node.Attributes["v"] != null)
                vSoll = double.Parse(node.Attributes["v"].Value, en_us);
            // pSoll must be read before the parameter sets, because a failed baseline read falls
            // back to it as ΔP, and a missing "curr_" set then becomes a copy of the baseline.
            if (node.Attributes["p"] != null)
                pSoll = double.Parse(node.Attributes["p"].Value, en_us);

            // Pumpenparameter einlesen (talrovel) und setzen.
            if (talrovelParams.ReadXml(node, string.Empty) == false)
                talrovelParams.deltaP = pSoll;

            // Pumpenparameter einlesen (current) und setzen.
            if (currentParams.ReadXml(node, "curr_") == false)
                currentParams.Assign(talrovelParams);

            // Pumpendaten
            XmlNode n = node.SelectSingleNode("pumpdata");
            // A saved <pumpdata> element takes precedence over the database lookup. It is assigned
            // to the field rather than the DBPump property, so the loaded level and mode are not
            // replaced by control-type defaults, and it is registered with the boiler through
            // AddNewPump.
            if (n != null)
            {
                dbpump = DCSPumps.PumpData.FromNode(n);
                section.Boiler.DCSData.Modified();
                section.Boiler.DCSData.AddNewPump(DBPump);
            }
            else
                SetDBPump();
        }

        /// <summary>
        /// Setzt die DB-Pumpe anhand der Firma und der Bestellnummer.
        /// Keine Pumpe => Inhalt gleich null.
        /// </summary>
        private void SetDBPump()
        {
            // An attached record that already matches company and order number (case-sensitive) is
            // kept, so a record loaded from XML is not swapped for a database entry.
            if ((dbpump != null) && (string.Compare(dbpump.Company, currentParams.company, false) == 0) && (string.Compare(dbpump.OrderNumber, currentParams.ordernumber, false) == 0))
                return;

            dbpump = null;

            // The first match in DBPumps wins, and Modified is raised only when one is found. With
            // no match dbpump stays null, which Name, Model and GetMessages treat as "no real
            // pump". The field is written directly, so level and mode are not reset.
            foreach (DCSPumps.PumpData p in section.Boiler.DCSData.DBPumps)
            {
                if ((string.Compare(p.Company, currentParams.company, false) == 0) && (string.Compare(p.OrderNumber, currentParams.ordernumber, false) == 0))
                {
                    dbpump = p;
                    section.Boiler.DCSData.Modified();
                    break;
                }
            }
        }

        /// <summary>
        /// Rückgabe der Meldungen.
        /// </summary>
        /// <returns></returns>
        public override DCSMessageList GetMessages()
        {
            DCSMessageList messages = base.GetMessages();

            // In Disinfect mode with a record, PumpMode is always the characteristic line, so the
            // flow is always checked against the strongest level's volume range.
            if (section.Boiler.DCSData.Mode == DCSDataMode.Disinfect)
            {
                // Fördermenge zu groß? Entweder in Bezug auf die ausgewählte Stufe oder im Bezug auf die vorgeschriebene Maximale Fördermenge
                if ((DBPump != null) && (PumpMode == PumpMode.CharacteristicLine) && ((section.Vs_lh > MaxLevel.MaxVolume) || (section.Vs_lh < MaxLevel.MinVolume)))
                {
                    messages.Add(new DCSMessage(this, DCSMsgType.Error, Talrovel.SimulationBase.Properties.Resources.Pump_Message_OutOfRange, "circulation/Messages/PumpOutOfArea.htm"));
                }

            }
            else
            {
                // Fördermenge zu groß? Entweder in Bezug auf die ausgewählte Stufe oder im Bezug auf die vorgeschriebene Maximale Fördermenge
                if ((DBPump != null) && (PumpMode == PumpMode.CharacteristicLine) && ((section.Vs_lh > DBPump.GetLevel(currentParams.levelID).MaxVolume) || (section.Vs_lh < dbpump.GetLevel(currentParams.levelID).MinVolume)))
                {
                    // Outside Disinfect mode the range comes from the stored level, so a flow
                    // below MinVolume or above MaxVolume gives an error.
                    messages.Add(new DCSMessage(this, DCSMsgType.Error, Talrovel.SimulationBase.Properties.Resources.Pump_Message_OutOfRange, "circulation/Messages/PumpOutOfArea.htm"));
                }
            }

            // Pumpendaten ungültig (nicht aus der Datenbank geladen)
            if (DBPump == null)
            {
                // This warning is added in any mode, alongside any range error.
                messages.Add(new DCSMessage(this, DCSMsgType.Warning, Talrovel.SimulationBase.Properties.Resources.Pump_Message_Invalid, "circulation/Messages/NoRealPump.htm"));
            }
            return messages;
        }


        /// <summary>
        /// XmlNode schreiben.
        /// </summary>
        /// <param name="parent">Parent Node.</param>
        public void WriteXml(XmlNode parent)
        {
            // Writes a "pump" element holding the base attributes, the baseline set without a
            // prefix, the working set with "curr_" and the setpoints in en-US format. This is the
            // layout the XML constructor reads back.
            CultureInfo en_us = new CultureInfo("en-US");

            XmlDocument doc = parent.OwnerDocument;
            XmlElement el = doc.CreateElement("pump");

            // Values
            WriteAttributes(el);

            // Pumpenparameter speichern (talrovel).
            talrovelParams.WriteXml(el, string.Empty);

            // Pumpenparameter speichern (current).
            currentParams.WriteXml(el, "curr_");

            // Pumpenleistung.
            XmlAttribute attrV = doc.CreateAttribute("v");
            attrV.Value = vSoll.ToString(en_us);
            el.Attributes.Append(attrV);
            XmlAttribute attrP = doc.CreateAttribute("p");
            attrP.Value = pSoll.ToString(en_us);
            el.Attributes.Append(attrP);

            // Pumpendaten (Pumpenkurven, etc.) sichern
            if (DBPump != null)
            {
                // Saving the full record lets the constructor restore curves without the database
                // holding that pump.
                XmlNode n = doc.CreateElement("pumpdata");
                el.AppendChild(n);
                DBPump.SaveToNode(n);
            }

            // Node schreiben.
            parent.AppendChild(el);
        }

        /// <summary>
        /// Name der Pumpe
        /// </summary>
        public string Name
        {
            get
            {
                string name = string.Empty;
                if (DBPump == null)
                    name = Talrovel.SimulationBase.Properties.Resources.Pump_Message_InvalidName;
                else
                {
                    // The name is built from the record's fields: for example company "A", model
                    // "M", voltage "230 V" and PN "10" give "A - M / 230 V / PN 10", and an empty
                    // voltage or PN is left out.
                    name = string.Format("{0} - {1}", DBPump.Company, DBPump.Model);
                    if (string.Compare(DBPump.Voltage, string.Empty, false) != 0)
                        name += string.Format(" / {0}", DBPump.Voltage);
                    if (!string.IsNullOrEmpty(DBPump.PN))
                        name += string.Format(" / PN {0}", DBPump.PN);
                }
                return name;
            }
        }

        /// <summary>
        /// Beschreibung der Pumpe
        /// </summary>
        public string Description
        {
            get
            {
                string desc = Name;
                if (DBPump != null)
                {
                    // The level is appended only in curve mode and only when its ID is not empty;
                    // because Level is used, this is MaxLevel in Disinfect mode.
                    if ((PumpMode == PumpMode.CharacteristicLine) && (string.Compare(Level.ID, string.Empty, false) != 0))
                        desc += string.Format(" - {0}", Level.ID);
                }
                return desc;
            }
        }

        /// <summary>
        /// Copies both parameter sets and the setpoints, then resolves the record by the copied
        /// company and order number rather than taking over the source's reference.
        /// </summary>
        public void Assign(Pump pump)
        {
            // Alle Daten kopieren
            talrovelParams.Assign(pump.talrovelParams);
            currentParams.Assign(pump.currentParams);
            Company = pump.Company;
            OrderNumber = pump.OrderNumber;
            LevelID = pump.currentParams.levelID;
            DeltaP = pump.currentParams.deltaP;
            PumpMode = pump.currentParams.pumpMode;
            vSoll = pump.vSoll;
            pSoll = pump.pSoll;
            SetDBPump();
        }

        /// <summary>
        /// Unlike Assign, this shares the source's record reference directly and raises no
        /// Modified.
        /// </summary>
        internal void AssignInternal(Pump pump)
        {
            // Alle Daten kopieren
            talrovelParams.Assign(pump.talrovelParams);
            currentParams.Assign(pump.currentParams);
            vSoll = pump.vSoll;
            pSoll = pump.pSoll;
            dbpump = pump.DBPump;
        }

        /// <summary>
        /// Text.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (dbpump != null)
            {
                double p1 = dbpump.CalcP1(V, P);
                // The power figure is included only when the record yields a positive input;
                // otherwise the shorter format without it is used.
                if (p1 > 0)
                    return string.Format(ResourceStringConverter.Convert(Talrovel.SimulationBase.Properties.Resources.Pump_ToString1), Description, V, P, p1);
            }
            return string.Format(ResourceStringConverter.Convert(Talrovel.SimulationBase.Properties.Resources.Pump_ToString2), Description, V, P);
        }

        /// <summary>
        /// Charakteristische Linie als Bitmap.
        /// </summary>
        public Image CharacteristicLine
        {
            get
            {
                // A new 450×300 bitmap is rendered from this pump on every read.
                DCSPumpPictureCreator creator = new DCSPumpPictureCreator(this);
                return creator.CreateBitmap(new System.Drawing.Size(450, 300), true);
            }
        }

        public void GetChangeLog(StringCollection sc)
        {
            // Pumps without a record add nothing.
            if (dbpump == null)
                return;


            // Curve mode logs the stored level's ID; otherwise the stored ΔP is logged, not the
            // DeltaP property.
            if (PumpMode == PumpMode.CharacteristicLine)
                sc.Add(string.Format(Talrovel.SimulationBase.Properties.Resources.Pump_ChangeLog1, id, section.ID, currentParams.company, dbpump.Model, dbpump.Voltage, DBPump.GetLevel(currentParams.levelID).ID));
            else
                sc.Add(string.Format(Talrovel.SimulationBase.Properties.Resources.Pump_ChangeLog2, id, section.ID, currentParams.company, dbpump.Model, dbpump.Voltage, currentParams.deltaP));
        }
    }
}
