/*
 * Holds one pg value for a symbol in a section. It reads pg from XML and writes it back as an
 * "armature" element using en-US number formatting. P returns pg unchanged.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Talrovel.SimulationBase.Symbols
{
	public class Armature: Symbol
	{
		double pg;
		public double Pg
		{
			get
			{
				return pg;
			}
			set
			{
				pg = value;
			}
		}
		
		public override string ToString()
		{
			return ResourceStringConverter.Convert("Арматура");
		}
		
		public Armature( Section section ): base(section)
		{
		}
		
		public Armature( Section section, XmlNode node ): base(section, node)
		{
			System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
			// The pg attribute is required: if it is missing, .Value is read on null and throws.
			this.pg = System.Double.Parse(node.Attributes["pg"].Value, culture);
		}
		
		public double P {
			get {
				return Pg;
			}
		}
		
		public void WriteXml( XmlNode parent )
		{
			System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
			
			XmlDocument doc = parent.OwnerDocument;
			XmlElement element = doc.CreateElement("armature");
			// The base class attributes are added first, and pg is appended after them.
			WriteAttributes(element);
			
			XmlAttribute attr = doc.CreateAttribute("pg");
			attr.Value = pg.ToString(culture);
			element.Attributes.Append(attr);
			parent.AppendChild(element);
		}
	}
}
