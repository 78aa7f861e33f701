using System;
using System.Xml;
using System.Text;
using Talrovel.SimulationBase.DBObjects;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// Künstliche Spülarmatur. 
    /// Sie verteilt den Wasserstrom ausschließlich auf die nachgeschalteten Stränge.
    /// Den Wasserstrom der vorgeschalteten Stränge misst sie auf gleicher Höhe wie im vorgeschalteten Strang.
    /// </summary>
    public class FlushingValve : Symbol
    {
        /// <summary>
        /// Set only by the XML constructor, which throws if no catalog entry matches. It stays null
        /// after the section-only constructor.
        /// </summary>
        public Talrovel.SimulationBase.DBObjects.DBFlushingValve DBValve
        {
            get;
            protected set;
        }

        internal string adjustment = String.Empty;
        public string Adjustment
        {
            get { return adjustment; }
            set 
            {
                // This is an ordinal, case-sensitive compare. An unchanged value returns early, so
                // no new simulation runs and the data is not marked modified.
                if (String.Compare(adjustment, value) == 0)
                    return; // nichts zu tun

                // Einstellung stimmt nicht. Strang muss neu berechnet werden
                this.adjustment = value;

                // The section is simulated first and only then is its data marked modified.
                section.ForceFlowBase.Simulate();
                section.Data.Modified();
            }
        }

        /// <summary>
        /// Erzeugt eine neue Instanz der künstlichen Spülarmatur. Identifikation anhand der VdrVid.
        /// </summary>
        /// <param name="section">
        /// Der Strang, an dem die Spülarmatur angeschlossen ist.
        /// </param>
        public FlushingValve(Section section)
            : base(section)
        {
        }

        /// <summary>
        /// Erzeugt eine neue Instanz der künstlichen Spülarmatur. Identifikation anhand des übergeben Knotens.
        /// </summary>
        /// <param name="section">
        /// Der Strang, an dem die Spülarmatur angeschlossen ist.
        /// </param>
        /// <param name="node">Knoten, der alle notwendigen Daten enthäl.</param>
        public FlushingValve(Section section, XmlNode node)
            : base(section, node)
        {
            //Exit if don't find KVV DN
            foreach (DBFlushingValve valve in this.Section.Data.DBFlushingValves)
            {
                // The catalog ID is cut to the length of this symbol's ID, so only the prefix must
                // match. "AB" matches a catalog ID "ABC1". A catalog ID shorter than this ID never
                // matches.
                String id = valve.ID.Substring(0, Math.Min(valve.ID.Length, this.id.Length));

                // The first catalog entry matching ID prefix, type, catalog, DN and DNFlag is
                // used.
                if (String.Compare(id, this.id) == 0 && String.Compare(valve.Type, this.type) == 0 &&
                    String.Compare(valve.Catalog, this.catalog) == 0 &&
                    valve.DN == this.DN && valve.DNFlag == this.DNFlag)
                {
                    this.DBValve = valve;
                    break;
                }
            }

            if (this.DBValve == null)
                throw new Exception(String.Format(Properties.Resources.FlushingValve_Exception_NotFound, this.ID, this.section.ID));

            if (node.Attributes["adjustment"] != null)
                this.adjustment = node.Attributes["adjustment"].Value;
            else
            {
                // Without a stored adjustment, the last catalog adjustment is taken and the
                // project is flagged as new.
                this.adjustment = this.DBValve.Adjustments[this.DBValve.Adjustments.Length - 1];
                this.section.ForceFlowBase.IsNewProject = true;
            }
        }

        public override string ToString()
        {
            return String.Format(ResourceStringConverter.Convert(Properties.Resources.FlushingValve_ToString), this.Description, this.DN, this.userText, this.section.ID, this.section.Vs_ls);
        }

        /// <summary>
        /// Beschreibung des Symbols, bezogen auf Modell und Einstellung
        /// </summary>
        public string Description
        {
            get
            {
                String description = String.Empty;
                // An adjustment of exactly "0" selects the description without a choke setting.
                if (String.Compare(this.adjustment, "0") == 0)
                    description = String.Format(Properties.Resources.FlushingValve_Description_WithoutChoke, this.ID, this.DN);
                else
                    description = String.Format(Properties.Resources.FlushingValve_Description_WithChoke,
                        this.ID,
                        this.DN,
                        this.Adjustment);
                return description;
            }
        }

        public void WriteXml(XmlNode parent)
        {
            XmlDocument doc;
            XmlElement xml;
            XmlAttribute xattr;

            doc = parent.OwnerDocument;
            xml = doc.CreateElement("flushingvalve");

            // The adjustment attribute is added before the common attributes from WriteAttributes.
            xattr = doc.CreateAttribute("adjustment");
            xattr.Value = this.adjustment;
            xml.Attributes.Append(xattr);

            WriteAttributes(xml);

            parent.AppendChild(xml);
        }


        /// <summary>
        /// Berechnet den Druck anhand des Volumenstoms.
        /// </summary>
        /// <param name="v">Volumenstrom in l/h</param>
        /// <returns>Druck in Pa</returns>
        public double GetP(double v)
        {
            // The adjustment string is parsed with the current culture on every call, and a
            // non-numeric value throws.
            return this.DBValve.GetP(v, Double.Parse(this.adjustment));
        }

        /// <summary>
        /// Berechnet den Volumenstrom anhand des Druckes
        /// </summary>
        /// <param name="p">Druck in Pa.</param>
        /// <returns>Volumenstrom in l/h</returns>
        public double GetV(double p)
        {
            return this.DBValve.GetV(p, Double.Parse(this.adjustment));
        }
    }
}
