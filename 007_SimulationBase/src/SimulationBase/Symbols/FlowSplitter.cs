using System;
using System.Collections.Generic;
using System.Text;
using Talrovel.SimulationBase.DBObjects;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// Abzweig an einem Wasserstrang.
    /// Ein Abzweig besteht aus dem eigentlichen Strang, sowie dem Abzweig selber.
    /// Usprung der Daten sind aber der Wasserstrang, da voneinander unabhaengig betrachtet werden kann.
    /// Nur die Abzweigdaten werden, für den Abzweig, beim Laden und Speichern persistiert.
    /// </summary>
    public class FlowSplitter : Symbol
    {
        /// <summary>
        /// Erzeugt eine neue Instanz von Abzweig.
        /// Diese Instanz ist ohne Daten, den Strang selber ausgeschlossen.
        /// </summary>
        /// <param name="section">Strang, wo der Abzweig angeschlossen ist.</param>
        public FlowSplitter(Section section)
            : base(section)
        {
        }
        /// <summary>
        /// Erzeugt eine Instanz eines Abzweiges anhand der übergeben Doku.
        /// </summary>
        /// <param name="section">Strang, wo der Abzweig angeschlossen ist.</param>
        /// <param name="node">XmlKnoten, welcher die Definition des Abzweiges beinhaltet.</param>
        /// <param name="forceFlowBase">Zwangsdurchströmung, deren Stränge der Abzweig nutzt.</param>
        /// <param name="boiler">Speicher, dessen Stränge der Abzweig nutzt.</param>
        public FlowSplitter(Section section, XmlNode node, ForceFlowBase forceFlowBase, Boiler boiler)
            : base(section, node)
        {
            this.forceflowbase = forceFlowBase;
            this.boiler = boiler;

            // int.Parse throws on a value that is not a whole number. A missing attribute leaves
            // the property at 0.
            if (node.Attributes["dnbranch1"] != null)
                DNBranch1 = int.Parse(node.Attributes["dnbranch1"].Value);
            if (node.Attributes["dnflagbranch1"] != null)
                DNFlagBranch1 = int.Parse(node.Attributes["dnflagbranch1"].Value);

            if (node.Attributes["dnbranch2"] != null)
                DNBranch2 = int.Parse(node.Attributes["dnbranch2"].Value);
            if (node.Attributes["dnflagbranch2"] != null)
                DNFlagBranch2 = int.Parse(node.Attributes["dnflagbranch2"].Value);

            foreach (XmlElement xml_section in node.SelectNodes("sectionlist/section"))
            {
                // Each section element must carry an id attribute, or this line fails.
                string section_id = xml_section.Attributes["id"].Value;
                section_ID.Add(section_id);
            }

            //Die Definition des Abzweiges muss die Definition der Datenbank treffen.
            //Ansonsten witd eine Ausnahme erzeugt.
            foreach (DBForceFlowBranch forceflow_branch in this.Section.Data.DBForceFlowBranches)
            {
                // The database ID is cut to this symbol's ID length, so any database entry whose
                // ID starts with this ID matches.
                String id = forceflow_branch.ID.Substring(0, Math.Min(forceflow_branch.ID.Length, this.id.Length));

                if (String.Compare(id, this.id) == 0 && String.Compare(forceflow_branch.Type, this.type) == 0 &&
                    String.Compare(forceflow_branch.Catalog, this.catalog) == 0 &&
                    forceflow_branch.DN == this.DN && forceflow_branch.DNFlag == this.DNFlag)
                {
                    // The first match is taken. Any later match whose DNBranch1 is not below the
                    // project's value replaces it, so the last such entry wins.
                    if (forceflow_branch.DNBranch1 >= this.DNBranch1 || this.dbbranch == null)
                    {
                        this.dbbranch = forceflow_branch;
                    }
                }
            }

            //Kann die definition des Abzweiges in der Datenbank nicht gefunden werden,
            //so wird nach einem Grössenfolgeschritt für den Abzweig gesucht.
            //Wurde passend kein Abzweig gefunden, ist die Projektdatei ungültig.
            if (this.dbbranch == null)
            {
                int lastDN = 0;

                foreach (DBForceFlowBranch forceflow_branch in this.Section.Data.DBForceFlowBranches)
                {
                    String id = forceflow_branch.ID.Substring(0, Math.Min(forceflow_branch.ID.Length, this.id.Length));

                    // The fallback ignores DN and DNFlag. Only an entry with a larger DN than the
                    // last one accepted can replace it.
                    if (String.Compare(id, this.id) == 0
                        && String.Compare(forceflow_branch.Type, this.type) == 0
                        && String.Compare(forceflow_branch.Catalog, this.catalog) == 0
                        && forceflow_branch.DN > lastDN)
                    {
                        if (forceflow_branch.DNBranch1 >= this.DNBranch1 || this.dbbranch == null)
                        {
                            lastDN = forceflow_branch.DN;
                            this.dbbranch = forceflow_branch;
                        }
                    }
                }
            }

            // Both passes left no entry, so the project file cannot be used with this database.
            if (this.dbbranch == null)
                throw new Exception(String.Format(Properties.Resources.ForceFlowBranch_Exception_NotFound, this.ID, this.section.ID));
        }
        /// <summary>
        /// Erzeugt eine Instanz eines Abzweiges anhand der übergeben Doku.
        /// </summary>
        /// <param name="section">Strang, wo der Abzweig angeschlossen ist.</param>
        /// <param name="node">XmlKnoten, welcher die Definition des Abzweiges beinhaltet.</param>
        public FlowSplitter(Section section, XmlNode node)
            : base(section, node)
        {
        }

        public DBForceFlowBranch DBBranch
        {
            get { return this.dbbranch; }
        }

        public int DNBranch1
        {
            set;
            get;
        }

        public int DNFlagBranch1
        {
            set;
            get;
        }

        public int DNBranch2
        {
            set;
            get;
        }

        public int DNFlagBranch2
        {
            set;
            get;
        }

        protected DBForceFlowBranch dbbranch;
        private List<String> section_ID = new List<string>();
        private ForceFlowBase forceflowbase;
        private Boiler boiler;
        private SectionList sections;

        public SectionList Sections
        {
            // The list is built once and cached. Later changes to the id list are not seen here.
            get
            {
                if (sections != null)
                    return sections;
                
                sections = new SectionList();
                foreach (String id in section_ID)
                {
                    Section section = null;

                    if(this.forceflowbase != null)
                        section = this.forceflowbase.Sections.GetSection(id);

                    // When both owners are set, the boiler's section replaces the one found in the
                    // forced-flow base.
                    if(this.boiler != null)
                        section = this.boiler.Sections.GetSection(id);



                    // IDs that resolve to no section are skipped. WriteXml then saves only the
                    // resolved ones, so they are lost on the next save.
                    if (section != null)
                    {
                        // Every string reached through a branch is switched to turbulent-only
                        // calculation.
                        section.CalcOnlyTurbulent = true;
                        sections.Add(section);
                    }
                }

                return sections;
            }
        }

        /// <summary>
        /// Vollständige Beschreibung des Symbols in der Form: ID, Catalog, DN, DNFlag, Vs.
        /// </summary>
        public override String ToString()
        {
            // This needs dbbranch set, or it throws.
            return String.Format(ResourceStringConverter.Convert(Properties.Resources.ForceFlowBranch_ToString), this.ID, this.section.ID, this.DN, this.dbbranch.DNBranch1, this.dbbranch.DNBranch2, this.section.Vs_ls, this.DP_Sections, this.vs / 3600, this.Capacity, TimeConverter.ConvertToString(this.FlushTime), this.FlushingVolume);
        }

        private double vs;
        private double tww;
        /// <summary>
        /// The flow is stored in l/h. Vs_ls converts with a factor of 3600, so 1 l/s is 3600 l/h.
        /// </summary>
        public double Vs_lh
        {
            get
            {
                return this.vs;
            }
            set
            {
                this.vs = value;
            }
        }
        public double Vs_ls
        {
            get
            {
                return this.vs / 3600;
            }
            set
            {
                this.vs = value * 3600;
            }
        }

        public double DP_Sections
        {
            get
            {
                double dp = 0;
                foreach (Section section in this.Sections)
                {
                    dp += section.DeltaP;
                }
                return dp;
            }
        }

        public double TWW
        {
            get { return this.tww;  }
        }

        public void AllocateTemp()
        {
            double t = this.section.T;
            foreach (Section section in this.Sections)
            {
                section.T = t;
                TemperatureCalculator.Calculate(section);
                t = section.Tww;

            }
            // The temperature runs through the strings in list order, each output feeding the
            // next. With no strings, the section temperature is used. A NaN result falls back to
            // Tu.
            this.tww = Double.IsNaN(t) ? this.section.Tu : t;
        }

        public double MixTemperature
        {
            get
            {
                double vbranch = this.Vs_lh;
                double t0 = this.TWW;
                double vmain = this.section.Vs_lh - this.Vs_lh;
                double t1 = this.section.T;

                // Example: a branch of 100 l/h at 50 and a section of 400 l/h at 60 leave 300 l/h
                // in the main string. The mix is (5000 + 18000) / 400 = 57.5.
                if (this.Vs_lh == 0)
                    return 0;
                else
                    return (t0 * vbranch + t1 * vmain) / (vbranch + vmain);
            }
        }

        private void SetVs(double vs)
        {
            foreach (Section section in this.Sections)
            {
                section.Vs_ls = vs;
            }
        }

        public double GetVsBranchIntern_ls()
        {
            // Without branch strings, the whole section flow counts as the internal branch flow.
            if (this.Sections.Count <= 0)
                return this.Section.Vs_ls;
            return this.Section.Vs_ls - this.Sections[0].Vs_ls;
        }

        internal void Simulate(double tolerance)
        {
            //Hier wird "Circuit Betrachteung" durchgeführt.
            //Die dp/dv Kurve vom Ventilsbranch ist bekannt, aber man kennt nicht die Vs (die Vs im Ventils Strang)
            //Also nimmt man als Ausgangpunkt, der Kurve im Gleichgewicht mit dem Steigerstrang.
            //Dann daraus bestimmt man den dp im Steigerstrang.
            //Nochmals, wegen Gleichgewicht, den dp in Ventils Strang am selben Volumen.)
            //dp im Ventils Strang sollte grosser sein als dp im Steigerstrang.
            //Nun muss man die Rollen tauschenn: 
            //Vs im Ventils Strang erhoehen bis dp im Ventils Strang kleiner wird als dp im Steigerstrang.
            //Am schnittpunkt haben wir die richtige Verteilung f Ventils und f Steigerstrang.
            double P = this.GetP(this.Section.Vs_ls);
            // The first step is minus the start value. If the first comparison asks to go down, Vs
            // lands exactly on 0 rather than below it. Example: section 2 l/s gives a start of 0.2
            // and a delta of -0.2.
            double delta = -this.Section.Vs_ls / 10;
            double smallout = 1E-9;
            double Vs = this.Section.Vs_ls / 10;

            double dp;
            SetVs(Vs);
            dp = this.DP_Sections;

            // The loop ends when the step has shrunk to 1E-9 or when P and dp differ by no more
            // than tolerance percent of dp. Each time the sign of dp - P flips, the step reverses
            // and shrinks tenfold, so Vs closes in on the crossing point.
            while (Math.Abs(delta) > smallout && Math.Abs(P - dp) > dp / 100 * tolerance)
            {
                if (dp < P)
                { // positive stepsize
                    if (delta < 0)
                        delta = (Math.Abs(delta) / 10);
                }
                else
                { // negative stepsize
                    if (delta > 0)
                        delta = (-Math.Abs(delta) / 10);
                }

                // A flow that would go negative means the branch carries nothing. The flows are
                // set to zero, the temperature is set to Tu, and AllocateTemp is skipped.
                if (Vs + delta < 0)
                {
                    SetVs(0);
                    this.vs = 0;
                    this.tww = this.section.Tu;
                    return;
                }

                Vs = Vs + delta;
                SetVs(Vs); 
                dp = this.DP_Sections;
                // After the first step, P is taken at the flow left in the main string, not at the
                // whole section flow.
                P = this.GetP(this.Section.Vs_ls - Vs);

                 
            }
            // The result is kept in l/h, while the search itself runs in l/s.
            this.vs = Vs * 3600;
            AllocateTemp();
        }

        public double FlushingVolume
        {
            get
            {
                // The volume uses the section flow, not the branch flow.
                return this.section.Vs_ls * this.FlushTime;
            }
        }

        public double FlushTime
        {
            get
            {
                // This guards the division by the branch flow. Zero flow reports a flush time of
                // 0.
                if (this.Vs_lh != 0)
                    return this.Capacity / this.Vs_ls;
                else
                    return 0;
            }
        }

        public double Capacity
        {
            get
            {
                double c = 0;
                foreach (Section section in this.Sections)
                {
                    c += section.GetCapacity();
                }
                return c;
            }
        }

        public double AnimationFullVolume
        {
            get
            {
                if (this.section.Vs_ls == 0)
                    return 0;

                // The section's animation volume is scaled by the branch's share of the flow.
                // Example: section 2 l/s, volume 10, branch 0.5 l/s gives 2.5.
                double factor = this.section.AnimationFullVolume / this.section.Vs_ls;
                return this.Vs_ls * factor;
            }
        }
        public double AnimationVolume
        {
            get
            {
                if (this.section.Vs_ls == 0)
                    return 0;

                double factor = this.section.AnimationVolume / this.section.Vs_ls;
                return this.Vs_ls * factor;
            }
        }

        public void WriteXml(XmlNode parent)
        {
            XmlDocument doc;
            XmlElement xml;
            XmlAttribute xattr;

            doc = parent.OwnerDocument;
            xml = doc.CreateElement("forceflowbranch");

            WriteAttributes(xml);

            xattr = doc.CreateAttribute("dnbranch1");
            xattr.Value = this.DNBranch1.ToString();
            xml.Attributes.Append(xattr);

            xattr = doc.CreateAttribute("dnflagbranch1");
            xattr.Value = this.DNFlagBranch1.ToString();
            xml.Attributes.Append(xattr);

            xattr = doc.CreateAttribute("dnbranch2");
            xattr.Value = this.DNBranch2.ToString();
            xml.Attributes.Append(xattr);

            xattr = doc.CreateAttribute("dnflagbranch2");
            xattr.Value = this.DNFlagBranch2.ToString();
            xml.Attributes.Append(xattr);


            XmlElement sectionlist = doc.CreateElement("sectionlist");
            foreach (Section section in this.Sections)
            {
                XmlElement xml_section = doc.CreateElement("section");

                XmlAttribute xml_sectionID = doc.CreateAttribute("id");
                xml_sectionID.Value = section.ID;
                xml_section.Attributes.Append(xml_sectionID);

                sectionlist.AppendChild(xml_section);
            }
            xml.AppendChild(sectionlist);
            
            parent.AppendChild(xml);
        }

        /// <summary>
        /// Berechnet den Druck anhand des Volumenstoms.
        /// </summary>
        /// <param name="v">Volumenstrom in l/h</param>
        /// <returns>Druck in Pa</returns>
        public double GetP(double v)
        {
            return this.DBBranch.GetP(v);
        }

        public double GetDP(double v)
        {
            return this.DBBranch.GetDP(v);
        }

        /// <summary>
        /// Delta p im Wasserstrang (umgebender Strang)
        /// </summary>
        public double DP
        {
            get
            {
                if (section == null)
                    return 0;
                // This reads the cached field, so it returns 0 until Sections has been built once.
                if (sections == null)
                    return 0;




                if (sections.Count <= 0)
                    return 0;
                // The differential pressure is taken at the flow left in the main string after the
                // first branch string.
                return this.GetDP(this.section.Vs_ls - sections[0].Vs_ls);
            }
        }

        public bool IsDynamic
        {
            get { return this.dbbranch.IValve != null; }
        }
    }
}
