/*
 * Holds the sections of one model in a List, reads and writes them under a 'sectionlist' XML
 * element, looks one up by id and clears their marks.
 */
using Talrovel.SimulationBase.Symbols;
using System.Collections.Generic;
using System.Xml;

namespace Talrovel.SimulationBase
{
	public class SectionList : List<Section>
	{
		public void WriteXml(XmlNode parent)
		{
			XmlDocument document = parent.OwnerDocument;

			XmlElement list = document.CreateElement("sectionlist");
			foreach (Section sec in this)
				sec.WriteXml(list);
			parent.AppendChild(list);
		}

		public void ReadXml(DCSData data, Boiler boiler, ForceFlowBase forceFlowBase, XmlNode parent)
		{
			// Clears the list first, then builds a Section from every child node of 'sectionlist'
			// using the given data, boiler and force-flow base.
			this.Clear();
			XmlNode node = parent.SelectSingleNode("sectionlist");

			foreach (XmlNode sectionNode in node.ChildNodes)
				this.Add(new Section(data, boiler, forceFlowBase, sectionNode));
		}

		public Section GetSection(string id)
		{
			// Scans linearly and returns the first section whose id matches exactly, or null.
			foreach (Section section in this)
				if (section.ID == id)
					return section;

			return null;
		}

		public void ClearMarker()
		{
			foreach (Section section in this)
				section.Mark = false;
		}
	}
}
