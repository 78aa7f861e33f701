/*
 * Holds the wizard property settings for the trade whose modul attribute is AW: allocation,
 * branch, double-branch use and four on/off options. The base constructor loads the embedded
 * preview XML and calls the InitFromXML override, so a new instance already holds those preset
 * values. Clone builds such an instance and then overwrites every field. Copy overwrites the
 * fields of an existing instance in place.
 */
using System;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Wird im Property-Dialog für das austauschen der g-Objekte zwischen den Dialogen benötigt.
	/// </summary>
	public class DlgWizard_PropAW_Data : DlgWizard_Prop_Data_Base
	{

		// Objekteigenschaften:
		public Allocation m_Allocation;
		public Branch m_Branch;
		public bool	m_bUseDoubleBranch;

		// 6.3
		public bool m_bGroundConnection;
		public bool m_bFireProtection;
		public bool m_bPipeCoupling;
		public bool m_bOnlyConnection;



		public DlgWizard_PropAW_Data()  
		{
		}

		public override object Clone()
		{
			DlgWizard_PropAW_Data d = new DlgWizard_PropAW_Data();
			d.m_Allocation = m_Allocation;
			d.m_Branch = m_Branch;
			d.m_bUseDoubleBranch = m_bUseDoubleBranch;
			d.m_bGroundConnection = m_bGroundConnection;
			d.m_bFireProtection = m_bFireProtection;
			d.m_bPipeCoupling = m_bPipeCoupling;
			d.m_bOnlyConnection = m_bOnlyConnection;
			return d;
		}


		public void Copy(DlgWizard_PropAW_Data copyFrom)
		{
			m_Allocation = copyFrom.m_Allocation;
			m_Branch = copyFrom.m_Branch;
			m_bUseDoubleBranch = copyFrom.m_bUseDoubleBranch;
			m_bGroundConnection = copyFrom.m_bGroundConnection;
			m_bFireProtection = copyFrom.m_bFireProtection;
			m_bPipeCoupling = copyFrom.m_bPipeCoupling;
			m_bOnlyConnection = copyFrom.m_bOnlyConnection;
		}

		/// <summary>
		/// Benutzerdefinierte Einstellung werden aus Xml geladen
		/// </summary>
		/// <param name="xmlDoc"></param>
		public override void InitFromXML(System.Xml.XmlDocument xmlDoc)
		{
			// Each trade's modul attribute is parsed before it is compared, so a trade with a
			// missing or unknown modul throws even if an AW trade comes later. If there is no AW
			// trade, the fields keep their values.
			foreach(System.Xml.XmlNode tradeNode in xmlDoc.SelectNodes("project/trade") )
			{

				// Gewerknamen holen
				Modul modul = (Modul)Enum.Parse(typeof(Modul), tradeNode.Attributes["modul"].Value);

				if(modul == Modul.AW) 
				{
					// Die Eigenschaften aus dem prop_data-Knoten lesen
					System.Xml.XmlNode propNode = tradeNode.SelectSingleNode("prop_data");

					// allocation, branch and use_double_branch are required. A missing one throws
					// at .Value, and unknown text throws in Enum.Parse or bool.Parse.
					m_Allocation = (Allocation)Enum.Parse(typeof(Allocation), propNode.Attributes["allocation"].Value);
					m_Branch = (Branch)Enum.Parse(typeof(Branch), propNode.Attributes["branch"].Value);
					m_bUseDoubleBranch = bool.Parse(propNode.Attributes["use_double_branch"].Value);

					// 6.3
					m_bGroundConnection = propNode.Attributes["ground_connection"] != null && bool.Parse(propNode.Attributes["ground_connection"].Value);
					// The && stops at a missing attribute, so an absent option reads as false
					// instead of throwing. ground_connection follows the same rule.
					m_bFireProtection = propNode.Attributes["fire_protection"] != null && bool.Parse(propNode.Attributes["fire_protection"].Value);
					m_bPipeCoupling = propNode.Attributes["pipe_coupling"] != null && bool.Parse(propNode.Attributes["pipe_coupling"].Value);
					m_bOnlyConnection = propNode.Attributes["only_connection"] != null && bool.Parse(propNode.Attributes["only_connection"].Value);
					// Only the first AW trade is read.
					break;
				}
			}

		}
	}
}
