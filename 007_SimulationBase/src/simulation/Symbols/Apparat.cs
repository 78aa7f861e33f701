/*
 * Holds the vg and pg values and the FixDpg flag for a symbol in a section, and reads and writes
 * them as XML attributes using en-US number formatting. P turns pg into a value scaled by the
 * section's Vs_lh, unless FixDpg is set.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Talrovel.SimulationBase.Symbols
{
	public class Apparat: Symbol
	{
		double vg;
		public double Vg
		{
			get
			{
				return vg;
			}
			set
			{
				vg = value;
			}
		}
		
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
		public bool FixDpg {get;set;}
		
		public override string ToString()
		{
			return ResourceStringConverter.Convert("Аппарат");
		}
		
		public Apparat( Section section ): base(section)
		{
		}
		
		public Apparat( Section section, XmlNode node ): base(section, node)
		{
			System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
			
			// vg and pg are required: if either attribute is missing, the indexer gives null and
			// .Value throws.
			this.vg = System.Double.Parse(node.Attributes["vg"].Value, culture);
			this.pg = System.Double.Parse(node.Attributes["pg"].Value, culture);
			// fixdpg is optional and matched without regard to case, so any value other than
			// "true" leaves FixDpg false.
			if (node.Attributes["fixdpg"]!=null) {
				if (string.Compare(node.Attributes["fixdpg"].Value.ToLower(),"true",false)==0) {
					FixDpg = true;
				}
			}
		}
			
		public double P {
			get {
				if (FixDpg) {
					return Pg;
				} else {
					if (Vg!=0) {
						// Example: Pg=100, Vs_lh=2000 and Vg=4 give 100·(2000/1000)²/4² = 25. A
						// zero Vg returns 0 instead of dividing by zero.
						return Pg*Math.Pow(section.Vs_lh / 1000, 2) / Math.Pow(Vg,2);
					} else {
						return 0;
					}
				}
			}
		}
		
		public void WriteXml( XmlNode parent )
		{
			System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
			
			XmlDocument doc = parent.OwnerDocument;
			XmlElement element = doc.CreateElement("apparat");
			WriteAttributes(element);
			
			XmlAttribute attr = doc.CreateAttribute("vg");
			attr.Value = vg.ToString(culture);
			element.Attributes.Append(attr);
			
			attr = doc.CreateAttribute("pg");
			attr.Value = pg.ToString(culture);
			element.Attributes.Append(attr);

			// fixdpg is always written, so the flag survives a write and read round trip.
			attr = doc.CreateAttribute("fixdpg");
			attr.Value = (FixDpg)?"true":"false";
			element.Attributes.Append(attr);

			parent.AppendChild(element);
		}
	}
}
