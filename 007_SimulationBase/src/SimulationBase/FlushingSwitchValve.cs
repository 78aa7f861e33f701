using System;
using System.Text;
using Talrovel.SimulationBase.Symbols;
using System.Xml;

namespace Talrovel.SimulationBase
{
    public class FlushingSwitchValve : Symbol
    {
        public FlushingSwitchValve(Section section)
            :base(section)
        { 
        }

        /// <summary>
        /// Erzeugt eine neue Instanz der künstlichen Spülarmatur. Identifikation anhand des übergeben Knotens.
        /// </summary>
        /// <param name="section">
        /// Der Strang, an dem die Spülarmatur angeschlossen ist.
        /// </param>
        /// <param name="node">Knoten, der alle notwendigen Daten enthäl.</param>
        public FlushingSwitchValve(Section section, XmlNode node)
            : base(section, node)
        {
        }

        public override String ToString()
        {
            return ResourceStringConverter.Convert(Properties.Resources.FlushingSwitchValve_ToString);
        }

        /// <summary>
        /// Appends a "flushingswitchvalve" element to the parent. It carries only the attributes
        /// that WriteAttributes sets, because this class stores no data of its own.
        /// </summary>
        public void WriteXml(XmlNode parent)
        {
            XmlDocument doc;
            XmlElement xml;

            doc = parent.OwnerDocument;
            xml = doc.CreateElement("flushingswitchvalve");

            WriteAttributes(xml);

            parent.AppendChild(xml);
        }
    }
}
