using System;
using System.Xml;
using System.Globalization;

namespace Talrovel.SimulationBase.Symbols
{
    /// <summary>
    /// Valve parameters stored as attributes under a caller-chosen prefix, so several sets can
    /// share one node.
    /// </summary>
    internal class BaseValveParams
    {
        public double kvSoll = 60;
        public double adjustment = 0;
        public int pMax = 0;

        public bool active = true;

        /// <summary>
        /// Liest die Parameter aus der XML-Datei.
        /// </summary>
        /// <param name="node">Knoten, von welchem die Parameter gelesen werden sollen.</param>
        /// <param name="prefix">Prefix für die Attributnamen.</param>
        /// <returns>Gibt true zurück, wenn alle Parameter gelesen werden konnten, sonst wurde nicht alles gelesen
        /// und es wird false zurück gegeben</returns>
        public bool ReadXml(XmlNode node, string prefix)
        {
            if (node == null)
                return false;

            bool ok = true;
            // The fixed en-US culture makes '.' the decimal separator on both read and write,
            // whatever the UI culture is.
            CultureInfo en = new CultureInfo("en-US");

            // A missing attribute keeps the current value (defaults kv 60, adjustment 0, pmax 0,
            // active true) and makes the result false. The remaining attributes are still read. A
            // malformed number throws.
            if (node.Attributes[String.Format("{0}kv", prefix)] != null)
            {
                kvSoll = Double.Parse(node.Attributes[String.Format("{0}kv", prefix)].Value, en);
            }
            else
            {
                ok = false;
            }
            if (node.Attributes[String.Format("{0}pmax", prefix)] != null)
            {
                pMax = int.Parse(node.Attributes[String.Format("{0}pmax", prefix)].Value, en);
            }
            else
            {
                ok = false;
            }
            if (node.Attributes[String.Format("{0}active", prefix)] != null)
            {
                // Only the exact, case-sensitive text "true" counts as active.
                active = (String.Compare(node.Attributes[String.Format("{0}active", prefix)].Value, "true") == 0);
            }
            else
            {
                ok = false;
            }
            if (node.Attributes[String.Format("{0}adjustment", prefix)] != null)
            {
                adjustment = Double.Parse(node.Attributes[String.Format("{0}adjustment", prefix)].Value, en);
            }
            else
            {
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Legt die Parameter an den übergebenen Knoten.
        /// </summary>
        /// <param name="node">Knoten an dem die Parameter angelegt werden sollen.</param>
        /// <param name="prefix">Prefix für die Attributnamen.</param>
        public void WriteXml(XmlNode node, string prefix)
        {
            CultureInfo en = new CultureInfo("en-US");
            XmlDocument doc = node.OwnerDocument;
            XmlAttribute xattr;

            xattr = doc.CreateAttribute(String.Format("{0}kv", prefix));
            xattr.Value = kvSoll.ToString(en);
            node.Attributes.Append(xattr);

            xattr = doc.CreateAttribute(String.Format("{0}adjustment", prefix));
            xattr.Value = adjustment.ToString(en);
            node.Attributes.Append(xattr);

            xattr = doc.CreateAttribute(String.Format("{0}active", prefix));
            xattr.Value = (active ? "true" : "false");
            node.Attributes.Append(xattr);

            xattr = doc.CreateAttribute(String.Format("{0}pmax", prefix));
            // pMax is an int, so it is written without decimals to match int.Parse on read.
            xattr.Value = pMax.ToString(en);
            node.Attributes.Append(xattr);
        }

        /// <summary>
        /// Copies every field. A new field has to be added here and in ReadXml and WriteXml.
        /// </summary>
        public void Assign(BaseValveParams pa)
        {
            kvSoll = pa.kvSoll;
            adjustment = pa.adjustment;
            active = pa.active;
            pMax = pa.pMax;
        }
    }
}
