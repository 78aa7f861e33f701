/*
 * Holds one boiler value, tww, and moves it to and from an XML attribute named by a caller-given
 * prefix plus "tww". Numbers use the en-US culture, so files carry a dot as decimal separator.
 * Assign copies the value from another instance.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Talrovel.SimulationBase.Symbols
{
    internal class BoilerParams
    {
        /// <summary>
        /// The default of 60 remains whenever ReadXml returns false, since the value is then left
        /// untouched.
        /// </summary>
        public double tww = 60; // f vorlauf

        public bool ReadXml(XmlNode node, string prefix)
        {
            if (node == null)
                return false;

            CultureInfo en = new CultureInfo("en-US");

            if (node.Attributes[String.Format("{0}tww", prefix)] != null)
            {
                tww = Double.Parse(node.Attributes[String.Format("{0}tww", prefix)].Value, en);
            }
            else
            {
                // False means a null node or a missing attribute; a present but unparseable value
                // makes Double.Parse throw instead.
                return false;
            }

            return true;
        }
        public void WriteXml(XmlNode node, string prefix)
        {
            CultureInfo en = new CultureInfo("en-US");
            XmlDocument doc = node.OwnerDocument;
            XmlAttribute xattr;

            xattr = doc.CreateAttribute(String.Format("{0}tww", prefix));
            xattr.Value = tww.ToString(en);
            node.Attributes.Append(xattr);
        }

        public void Assign(BoilerParams pa)
        {
            tww = pa.tww;
        }
    }
}
