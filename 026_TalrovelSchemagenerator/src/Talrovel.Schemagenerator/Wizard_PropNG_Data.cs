using System;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Wird im Property-Dialog für das austauschen der g-Objekte zwischen den Dialogen benötigt.
	/// </summary>
	public class DlgWizard_PropNG_Data : DlgWizard_Prop_Data_Base
	{
		// Objekteigenschaften:
		public Allocation m_Allocation;			// Allocation, Leitungen oben oder unten legen
		public bool m_bOnlyConnection;			// nur Anschluss

		public DlgWizard_PropNG_Data() { }

		public override object Clone()
		{
			DlgWizard_PropNG_Data d = new DlgWizard_PropNG_Data();
			d.m_Allocation = m_Allocation;
			d.m_bOnlyConnection = m_bOnlyConnection;
			return d;
		}

		public void Copy(DlgWizard_PropNG_Data copyFrom)
		{
			m_Allocation = copyFrom.m_Allocation;
			m_bOnlyConnection = copyFrom.m_bOnlyConnection;
		}

		/// <summary>
		/// Benutzerdefinierte Einstellung werden aus Xml geladen
		/// </summary>
		/// <param name="xmlDoc"></param>
		public override void InitFromXML(System.Xml.XmlDocument xmlDoc)
		{
			foreach (System.Xml.XmlNode tradeNode in xmlDoc.SelectNodes("project/trade"))
			{
				// Gewerknamen holen
				Modul modul = (Modul)Enum.Parse(typeof(Modul), tradeNode.Attributes["modul"].Value);

				if (modul == Modul.NG)
				{
					// Die Eigenschaften aus dem prop_data-Knoten lesen
					System.Xml.XmlNode propNode = tradeNode.SelectSingleNode("prop_data");
					m_Allocation = (Allocation)Enum.Parse(typeof(Allocation), propNode.Attributes["allocation"].Value);
					m_bOnlyConnection = bool.Parse(propNode.Attributes["only_connection"].Value);
					break;
				}
			}
		}
	}
}
