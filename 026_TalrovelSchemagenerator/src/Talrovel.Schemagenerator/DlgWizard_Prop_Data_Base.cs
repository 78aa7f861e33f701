using System;
using System.Xml;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Base-Klasse für alle Datenobjekt des Property-Dialoges.
	/// </summary>
	public class DlgWizard_Prop_Data_Base : ICloneable
	{
		/// <summary>
		/// This calls the virtual InitFromXML during base construction. The derived override runs
		/// before the derived constructor body.
		/// </summary>
		public DlgWizard_Prop_Data_Base()	{ InitFromPreviewXML(); }


		public virtual void InitFromXML(System.Xml.XmlDocument XmlDoc) 
		{
			MessageBox.Show("DONT CALL Object InitFromXML() FROM BASECLASS");
		}
		public virtual object Clone()
		{
			MessageBox.Show("DONT CALL Object InitFromXML() FROM BASECLASS");
			return null;	
		}


		/// <summary>
		/// Lädt des Preview-xml und initialisiert pre set, falls kein default-xml zum selbsteinlesen vorliegt.
		/// </summary>
		private void InitFromPreviewXML()
		{
			System.Xml.XmlDocument xmlDoc = new XmlDocument();
			// Das preview xml lesen
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Talrovel.Schemagenerator.Preview.xml");
			xmlDoc.Load(stream);
			stream.Close();

			// In der abgeleiteten Klasse:
			InitFromXML(xmlDoc);
		}
	}
}
