/*
 * Provides a typed list of pumps and a pump parameter record that can be read from and written to
 * XML attributes whose names share a caller-chosen prefix. ReadXml and WriteXml use the same five
 * attribute names, so a node written with one prefix can be read back with that same prefix.
 * Numbers are formatted and parsed with the en-US culture, so decimal values round-trip regardless
 * of the machine's regional settings. Assign copies every field from another instance.
 */
using System.Linq;
using System.Collections.Generic;
using System.Xml;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// The three constructors only forward to the matching base list constructors, so behaviour is
    /// that of a plain list of pumps.
    /// </summary>
    public class PumpList : List<Pump>
    {
        public PumpList()
            : base()
        { 
        }

        public PumpList(int capacity)
            : base(capacity)
        {
        }

        public PumpList(IEnumerable<Pump> collection)
            : base(collection)
        { 
        }
    }


    #region PumpParams

    internal class PumpParams
    {
        public string company = string.Empty;
        public string ordernumber = string.Empty;
        public string levelID = string.Empty;
        public double deltaP;
        public PumpMode pumpMode;

        public PumpParams()
        { }

        /// <summary>
        /// Returns false as soon as an attribute is missing, and fields read before that point keep
        /// their new values, so a failed read can leave the object partly updated. Each attribute
        /// name is the prefix plus a fixed suffix: with prefix "pump_" the method looks for
        /// "pump_company", "pump_ordernumber", "pump_levelid", "pump_mode" and "pump_deltap". A
        /// null node returns false before anything is touched.
        /// </summary>
        public bool ReadXml(XmlNode node, string prefix)
        {
            if (node == null) return false;

            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            if (node.Attributes[string.Format("{0}company", prefix)] != null)
            {
                company = node.Attributes[string.Format("{0}company", prefix)].Value;
            }
            else
            {
                return false;
            }
            if (node.Attributes[string.Format("{0}ordernumber", prefix)] != null)
            {
                ordernumber = node.Attributes[string.Format("{0}ordernumber", prefix)].Value;
            }
            else
            {
                return false;
            }
            if (node.Attributes[string.Format("{0}levelid", prefix)] != null)
            {
                levelID = node.Attributes[string.Format("{0}levelid", prefix)].Value;
            }
            else
            {
                return false;
            }
            if (node.Attributes[string.Format("{0}mode", prefix)] != null)
            {
                // The mode is stored as an integer and cast straight to the enum; a non-numeric
                // value makes int.Parse throw instead of returning false.
                pumpMode = (PumpMode)int.Parse(node.Attributes[string.Format("{0}mode", prefix)].Value, culture);
            }
            else
            {
                return false;
            }
            if (node.Attributes[string.Format("{0}deltap", prefix)] != null)
            {
                // A malformed number makes double.Parse throw; the en-US culture means the value
                // must use a dot as decimal separator.
                deltaP = double.Parse(node.Attributes[string.Format("{0}deltap", prefix)].Value, culture);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the five prefixed attributes to the node in a fixed order; the order differs from
        /// ReadXml, but reading is by name so it does not matter. Appending through
        /// XmlAttributeCollection replaces any attribute already present with the same name.
        /// </summary>
        public void WriteXml(XmlNode node, string prefix)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            XmlDocument doc = node.OwnerDocument;
            XmlAttribute attr;
            attr = doc.CreateAttribute(string.Format("{0}company", prefix));
            attr.Value = this.company;
            node.Attributes.Append(attr);

            attr = doc.CreateAttribute(string.Format("{0}ordernumber", prefix));
            attr.Value = this.ordernumber;
            node.Attributes.Append(attr);

            attr = doc.CreateAttribute(string.Format("{0}levelid", prefix));
            attr.Value = this.levelID;
            node.Attributes.Append(attr);

            attr = doc.CreateAttribute(string.Format("{0}deltap", prefix));
            // Written with the en-US culture so that ReadXml, which parses with the same culture,
            // gets the value back.
            attr.Value = this.deltaP.ToString(culture);
            node.Attributes.Append(attr);

            attr = doc.CreateAttribute(string.Format("{0}mode", prefix));
            // The enum is written as its integer value, matching the integer parse and cast in
            // ReadXml.
            attr.Value = ((int)this.pumpMode).ToString();
            node.Attributes.Append(attr);

        }

        /// <summary>
        /// Copies all five fields from the given instance; the strings are shared references, which
        /// is harmless since strings are immutable.
        /// </summary>
        public void Assign(PumpParams pa)
        {
            this.company = pa.company;
            this.ordernumber = pa.ordernumber;
            this.levelID = pa.levelID;
            this.deltaP = pa.deltaP;
            this.pumpMode = pa.pumpMode;
        }
    }
    #endregion
}
