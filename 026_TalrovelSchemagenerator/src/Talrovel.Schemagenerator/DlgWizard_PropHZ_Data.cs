using System;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Wird im Property-Dialog für das austauschen der g-Objekte zwischen den Dialogen benötigt.
	/// </summary>
	public class DlgWizard_PropHZ_Data : DlgWizard_Prop_Data_Base
	{
		// Objekteigenschaften:
		public Allocation m_Allocation;			// Allocation, Modus bzgl kalt unten oder warm unten legen
		public bool	m_bOnlyConnection;			// Warmwasserbereiter optional
		public bool	m_bThermostatMitRegler;	// Thermostat mit Regler [6.1]
		public ImageSubType m_StrangVentil;

		public DlgWizard_PropHZ_Data() { }

		/// <summary>
		/// The base constructor has already loaded the preview XML into the new object. The fields
		/// set here then overwrite those values.
		/// </summary>
		public override object Clone()
		{
			DlgWizard_PropHZ_Data d = new DlgWizard_PropHZ_Data();
			d.m_Allocation = m_Allocation;
			d.m_bOnlyConnection = m_bOnlyConnection;
			d.m_bThermostatMitRegler = m_bThermostatMitRegler;
			d.m_StrangVentil = m_StrangVentil;
			return d;
		}
		public void Copy(DlgWizard_PropHZ_Data copyFrom)
		{
			m_Allocation = copyFrom.m_Allocation ;		
			m_bOnlyConnection = copyFrom.m_bOnlyConnection ;	
			m_bThermostatMitRegler = copyFrom.m_bThermostatMitRegler ;	
			m_StrangVentil = copyFrom.m_StrangVentil ;
		}

		/// <summary>
		/// Benutzerdefinierte Einstellung werden aus Xml geladen
		/// </summary>
		/// <param name="xmlDoc"></param>
		public override void InitFromXML(System.Xml.XmlDocument xmlDoc)
		{
			// Only the first trade whose modul is HZ is read. A missing "modul" attribute, or a
			// value that is not a Modul name, throws. If there is no HZ trade, the fields keep
			// their values.
			foreach(System.Xml.XmlNode tradeNode in xmlDoc.SelectNodes("project/trade") )
			{
				// Gewerknamen holen
				Modul modul = (Modul)Enum.Parse(typeof(Modul), tradeNode.Attributes["modul"].Value);

				if(modul == Modul.HZ) 
				{
					// Die Eigenschaften aus dem prop_data-Knoten lesen
					System.Xml.XmlNode propNode = tradeNode.SelectSingleNode("prop_data");
					// "allocation", "only_connection" and the prop_data node are required, and a
					// missing one throws. The two attributes tested below for null are optional
					// and fall back to defaults.
					m_Allocation = (Allocation)Enum.Parse(typeof(Allocation), propNode.Attributes["allocation"].Value);
					m_bOnlyConnection =  bool.Parse(propNode.Attributes["only_connection"].Value);
					
					// 6.1
					if(propNode.Attributes["mit_Regler"] != null)
						m_bThermostatMitRegler =  bool.Parse(propNode.Attributes["mit_Regler"].Value);
					else 
						m_bThermostatMitRegler = false;

					if(propNode.Attributes["strand_arma_hz"] != null)
						m_StrangVentil = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["strand_arma_hz"].Value);
					else 
						m_StrangVentil = ImageSubType.RL_Differenzdruckventil;
					break;
				}
			}

		}
	}
}
