/*
 * Reads one consumer from its XML node and finds its catalog entry. The constructor parses the
 * "vr" attribute with en-US culture and reads the "flushingunit" flag, then searches
 * section.Data.DBConsumers for the matching DBConsumer. WriteXml writes the same two attributes in
 * the same culture and casing that the constructor reads.
 */
using System;
using System.Globalization;
using System.Xml;
using Talrovel.SimulationBase.DBObjects;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// Verbraucher (Entnahmestelle) am Ende eines Fließwegs der Zwangsdurchströmung. Er gibt den Volumenstrom
    /// des Fließwegs vor (Berechnungsdurchfluss VR).
    /// </summary>
    public class Consumer : Symbol
    {
        /// <summary>
        /// Stays null when no catalog entry matches in the constructor's search.
        /// </summary>
        private DBConsumer dbConsumer;
        /// <summary>
        /// Stays 0 when the node has no "vr" attribute.
        /// </summary>
        private double vr;
        private bool isFlushingUnit;

        /// <summary>
        /// Verbraucher aus dem Katalog (null, wenn der Katalog ihn nicht kennt).
        /// </summary>
        public DBConsumer DBCosumer
        {
            get { return dbConsumer; }
        }

        /// <summary>
        /// Der Verbraucher ist eine Spüleinheit.
        /// </summary>
        public bool IsFlushingUnit
        {
            get { return isFlushingUnit; }
            set { isFlushingUnit = value; }
        }

        /// <summary>
        /// Berechnungsdurchfluss in l/s.
        /// </summary>
        public double VR
        {
            get { return vr; }
            set { vr = value; }
        }

        public Consumer(Section section, XmlNode node)
            : base(section, node)
        {
            CultureInfo en = new CultureInfo("en-US");
            // en-US makes "." the decimal separator on any machine, so "0.15" reads as 0.15.
            if (node.Attributes["vr"] != null)
                vr = double.Parse(node.Attributes["vr"].Value, en);
            // The comparison ignores case, so "True" or "TRUE" sets the flag; any other value
            // clears it, and a missing attribute leaves it false.
            if (node.Attributes["flushingunit"] != null)
                isFlushingUnit = string.Compare(node.Attributes["flushingunit"].Value, "true", true) == 0;

            foreach (DBConsumer consumer in section.Data.DBConsumers)
            {
                // The catalog ID is cut to the length of this.id, so it matches when it starts
                // with this symbol's id (id "WT" matches "WT12"). Math.Min keeps Substring in
                // range when the catalog ID is shorter.
                String cid = consumer.ID.Substring(0, Math.Min(consumer.ID.Length, this.id.Length));
                // Type, catalog, DN and DNFlag must also be equal; the string comparisons are
                // case-sensitive.
                if (String.Compare(cid, this.id) == 0 && String.Compare(consumer.Type, this.type) == 0 &&
                    String.Compare(consumer.Catalog, this.catalog) == 0 &&
                    consumer.DN == this.DN && consumer.DNFlag == this.DNFlag)
                {
                    dbConsumer = consumer;
                    // The first matching entry wins; later duplicates are ignored.
                    break;
                }
            }
        }

        public override string ToString()
        {
            return String.Format(ResourceStringConverter.Convert(Properties.Resources.Consumer_ToString), this.ID, this.DN, this.userText, this.section.ID, this.vr);
        }

        public void WriteXml(XmlNode parent)
        {
            XmlDocument doc = parent.OwnerDocument;
            XmlElement xml = doc.CreateElement("consumer");

            WriteAttributes(xml);

            XmlAttribute xattr = doc.CreateAttribute("vr");
            // Written with en-US culture so that the constructor's parse reads it back with "." as
            // the decimal separator.
            xattr.Value = vr.ToString(new CultureInfo("en-US"));
            xml.Attributes.Append(xattr);

            xattr = doc.CreateAttribute("flushingunit");
            // Written in lower case; the constructor also accepts other casings.
            xattr.Value = isFlushingUnit ? "true" : "false";
            xml.Attributes.Append(xattr);

            parent.AppendChild(xml);
        }
    }
}
