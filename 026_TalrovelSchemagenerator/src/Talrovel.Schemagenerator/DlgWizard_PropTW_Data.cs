/*
 * Holds the wizard property settings for the trade whose modul attribute is TW, and from them
 * works out the vertical placement of the outlet lines. The base constructor calls the InitFromXML
 * override on the embedded preview XML, so every new instance starts from that preset. Clone and
 * Copy move all fields between instances. CalcOutLetPosition picks a top or bottom side and
 * integer height levels for TWK, TWW, TWZ and TWZAbdg. It uses allocation, access, circulation
 * type and the two hygiene flags. The two CalcHygOutLetDiff methods give left and right offsets
 * for a single flag.
 */
using System;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Wird im Property-Dialog für das austauschen der g-Objekte zwischen den Dialogen benötigt.
	/// </summary>
	public class DlgWizard_PropTW_Data : DlgWizard_Prop_Data_Base
	{
		// Objekteigenschaften:
		public Allocation m_Allocation;
		public Access m_Access;
		public CircType	m_bCircType;
		public bool	m_bOnlyConnection;
		public bool	m_bUseCircTW;
		public bool m_bDynamicStroemungsteilerTW;
		public bool m_bTWW_Loop;
		public bool m_bTW_Loop;
		public bool m_bLastStrandArm;
		/// <summary>
		/// No XML attribute is read into this flag. A new instance holds false until the field is
		/// set directly or copied in.
		/// </summary>
		public bool m_bUseCounter;
		public bool m_bBypass;

		// Bilder:
		public ImageSubType m_TW1;
		public ImageSubType m_TW2;
		public ImageSubType m_TW3;
		public ImageSubType m_TWW1;
		public ImageSubType m_TWW2;
		public ImageSubType m_TWW3;
		public ImageSubType m_TWZ2;
		public ImageSubType m_StrandArmaTW;
		public ImageSubType m_StrandArmaTWW;
		public ImageSubType m_StrandArmaTWZ;
		public ImageSubType m_TeeTW;
		public ImageSubType m_TeeTWW;
		public ImageSubType m_VAVTW;
		public ImageSubType m_VAVTWW;
		

		/// <summary>
		/// The body is empty because the base constructor has already run InitFromXML on the
		/// preview XML.
		/// </summary>
		public DlgWizard_PropTW_Data()
		{
		}

		/// <summary>
		/// The new instance first loads the preset through its constructor. Every field is then
		/// overwritten from this one, so no preset value is left over.
		/// </summary>
		public override object Clone()
		{
			DlgWizard_PropTW_Data d = new DlgWizard_PropTW_Data();
			// OBJECT:
			d.m_Allocation = m_Allocation;
			d.m_Access = m_Access;
			d.m_bCircType = m_bCircType;
			d.m_bUseCounter = m_bUseCounter;
			d.m_bOnlyConnection = m_bOnlyConnection;
			d.m_bUseCircTW = m_bUseCircTW;
			d.m_bTWW_Loop = m_bTWW_Loop;
			d.m_bTW_Loop = m_bTW_Loop;
			// BILDER:
			d.m_TW1 = m_TW1;
			d.m_TW2 = m_TW2;
			d.m_TW3 = m_TW3;
			d.m_TWW1 = m_TWW1;
			d.m_TWW2 = m_TWW2;
			d.m_TWW3 = m_TWW3;
			d.m_TWZ2 = m_TWZ2;
			d.m_StrandArmaTW = m_StrandArmaTW;
			d.m_StrandArmaTWW = m_StrandArmaTWW;
			d.m_StrandArmaTWZ = m_StrandArmaTWZ;
			d.m_TeeTW = m_TeeTW;
			d.m_TeeTWW = m_TeeTWW;
			// 6.2
			d.m_bLastStrandArm = m_bLastStrandArm;
			d.m_bBypass = m_bBypass;
			// 6.3
			d.m_bDynamicStroemungsteilerTW = m_bDynamicStroemungsteilerTW;
			d.m_VAVTW = m_VAVTW;
			d.m_VAVTWW = m_VAVTWW;
			return d;
		}

		/// <summary>
		/// Unlike Clone, this keeps the target object, so any reference held elsewhere sees the new
		/// values.
		/// </summary>
		public void Copy(DlgWizard_PropTW_Data copyFrom)
		{
			// OBJECT:
			m_Allocation = copyFrom.m_Allocation;
			m_Access = copyFrom.m_Access;
			m_bCircType = copyFrom.m_bCircType;
			m_bUseCounter = copyFrom.m_bUseCounter;
			m_bOnlyConnection = copyFrom.m_bOnlyConnection;
			m_bUseCircTW = copyFrom.m_bUseCircTW;
			m_bTWW_Loop = copyFrom.m_bTWW_Loop;
			m_bTW_Loop = copyFrom.m_bTW_Loop;
			// BILDER:
			m_TW1 = copyFrom.m_TW1 ;
			m_TW2 = copyFrom.m_TW2 ;
			m_TW3 = copyFrom.m_TW3 ;
			m_TWW1 = copyFrom.m_TWW1 ;
			m_TWW2 = copyFrom.m_TWW2;
			m_TWW3 = copyFrom.m_TWW3 ;
			m_TWZ2 = copyFrom.m_TWZ2 ;
			m_StrandArmaTW = copyFrom.m_StrandArmaTW ;
			m_StrandArmaTWW = copyFrom.m_StrandArmaTWW;
			m_StrandArmaTWZ = copyFrom.m_StrandArmaTWZ;
			m_TeeTW = copyFrom.m_TeeTW;
			m_TeeTWW = copyFrom.m_TeeTWW;
			// 6.2
			m_bLastStrandArm = copyFrom.m_bLastStrandArm;
			m_bBypass = copyFrom.m_bBypass;
			// 6.3
			m_bDynamicStroemungsteilerTW = copyFrom.m_bDynamicStroemungsteilerTW ;
			m_VAVTW = copyFrom.m_VAVTW ;
			m_VAVTWW = copyFrom.m_VAVTWW ;

		}



		// holt alle informationen aus der angegebenen Konfiguration ab:

		public string CalcOutLetPositionPrint(PosY posT, int posHeightTWK, int posHeightTWK_Top, int posHeightTWW, int posHeightTWZ, int posHeightTWZAbdg, Hyg hygFlagTW, Hyg hygFlagTWW)
		{
			// Only formats the eight arguments into a trace string and computes nothing.
			string s = "CalcOutLetPosition: ";
			s = s + String.Format("posT={0},posHeightTWK={1},posHeightTWK_Top={2},posHeightTWW={3},posHeightTWZ={4},posHeightTWZAbdg={5},hygFlagTW={6},hygFlagTWW={7}",
				posT.ToString(), posHeightTWK.ToString(), posHeightTWK_Top.ToString(), posHeightTWW.ToString(), 
				posHeightTWZ.ToString(), posHeightTWZAbdg.ToString(), hygFlagTW.ToString(), hygFlagTWW.ToString());
			return s;
		}

		/// <summary>
		/// Cases are tried in a fixed order, and the first match decides: a top allocation with
		/// UseCircTWW or UseCircTWW_IL, then both flags set, then only hygFlagTW, then only
		/// hygFlagTWW, then neither. Comparisons with Hyg.LRL use the enum's numeric order.
		/// Reordering the checks changes the result for inputs that fit more than one case.
		/// </summary>
		public void CalcOutLetPosition(
			out PosY posT, 
			out int posHeightTWK, 
			out int posHeightTWK_Top,
			out int posHeightTWW, 
			out int posHeightTWZ, 
			out int posHeightTWZAbdg, 
			Hyg hygFlagTW, 
			Hyg hygFlagTWW)
		{
			// This is the default on every path that does not set the value itself. For example,
			// no flags with allocBottom returns 3.
			posHeightTWK_Top = 3;

			// Ausnahmeregel: bei getrennten Kreis wird Abgang so gelegt:
			if(m_Allocation == Allocation.allocTop && (m_bCircType == CircType.UseCircTWW || m_bCircType == CircType.UseCircTWW_IL)) 
			{
				// Example: allocTop with UseCircTWW gives posTop, TWK 6, TWW 3, TWZ 5, Abdg 1 and
				// TWK_Top 4, whatever the hygiene flags are.
				posT = PosY.posTop;
				posHeightTWK =6;
				posHeightTWW = 3;
				posHeightTWZ = 5;
				posHeightTWZAbdg = 1;
				posHeightTWK_Top = 4;	// Gesonderte Legung des kalten TW-TWWStranganschlusses 4.8.2004 [4.2]
				return;
			}

			// Kommen beide Hyg aus den TWW-Bereich:
			if(hygFlagTWW != Hyg.None && hygFlagTW != Hyg.None)
			{
				// With both flags set, only TWK depends on hygFlagTW: 8 before Hyg.LRL, 7
				// otherwise. The other levels are the same for every allocation, and only posT
				// follows m_Allocation.
				if(hygFlagTW < Hyg.LRL)
					posHeightTWK =8;
				else
					posHeightTWK =7;

				if(m_Allocation == Allocation.allocBottom) 
				{
					posHeightTWW = 8;
					posHeightTWZ = 6;
					posHeightTWZAbdg = 5;
					posT = PosY.posBottom;
				}
				else 
				{
					posHeightTWW = 8;
					posHeightTWZ = 6;
					posHeightTWZAbdg = 5;
					posT = PosY.posTop;
				}
				return;
			}

			// Wenn TW gesetzt ist, dann wird alles relatif zur TW-Stranghöhe bestimmt.
			if(hygFlagTW != Hyg.None) 
			{
				// The bottom allocation returns inside this branch, so the adjustments at the end
				// of the hygFlagTW case apply only to other allocations.
				if(m_Allocation == Allocation.allocBottom) 
				{
					// Example: allocBottom with a flag ordered before Hyg.LRL gives TWK 9, TWW 7,
					// TWZ 6 and Abdg 5. Any other flag swaps this to TWK 7 and TWW 8.
					if(hygFlagTW < Hyg.LRL) 
					{
						posT = PosY.posBottom;
						posHeightTWK = 9;
						posHeightTWW = 7;
						posHeightTWZ = 6;
						posHeightTWZAbdg = 5;
					} 
					else 
					{
						posT = PosY.posBottom;
						posHeightTWK = 7;
						posHeightTWW = 8;
						posHeightTWZ = 6;
						posHeightTWZAbdg = 5;
					}
					return;
				} 
				else 
				{
					// Both sub-branches start from posTop with TWK 4, TWW 2, TWZ 1 and Abdg 3.
					// Later steps only change single levels.
					if(hygFlagTW < Hyg.LRL) 
					{
						posT = PosY.posTop;
						posHeightTWK = 4;
						posHeightTWW = 2;
						posHeightTWZ = 1;
						posHeightTWZAbdg = 3;
						// Individuelle Höhen Optimierung
						if(hygFlagTW == Hyg.LRL | hygFlagTW == Hyg.LRL_S)
						{
							posHeightTWZ = 0;
							posHeightTWK_Top = 2;
						}
						else if(hygFlagTW == Hyg.LRR | hygFlagTW == Hyg.LRR_S)
						{
							posHeightTWZ = 0;
							posHeightTWK_Top = 2;
						}
						else if(hygFlagTW == Hyg.LRM | hygFlagTW == Hyg.LRM_S)
						{
							posHeightTWW = 0;
							posHeightTWZAbdg = 1;
							posHeightTWK = 2;
							posHeightTWK_Top = 1;
						}
						else if (hygFlagTW == Hyg.R)
						{
							// R or L with FlatConnected raises only TWW from 2 to 3.
							if(m_bCircType ==  CircType.FlatConnected)
							{
								posHeightTWW = 3;
							}
						}
						else if (hygFlagTW == Hyg.L)
						{
							if(m_bCircType ==  CircType.FlatConnected)
							{
								posHeightTWW = 3;
							}
						}
					} 
					else 
					{
						posT = PosY.posTop;
						posHeightTWK = 4;
						posHeightTWW = 2;
						posHeightTWZ = 1;
						posHeightTWZAbdg = 3;
					}
				}
				// Individuelle Höhen Optimierung
				if(hygFlagTW == Hyg.LRL | hygFlagTW == Hyg.LRL_S)
				{
					// This block runs after either top sub-branch and overrides what they set.
					// Example: top allocation, hygFlagTW LRM_S and hygFlagTWW None end with TWK 2,
					// TWW 1, TWZ 0, Abdg 2 and TWK_Top 2.
					posHeightTWZ = 0;
					posHeightTWK_Top = 2;
				}
				else if(hygFlagTW == Hyg.LRR | hygFlagTW == Hyg.LRR_S)
				{
					posHeightTWZ = 0;
					posHeightTWK_Top = 2;
				}
				else if(hygFlagTW == Hyg.LRM)
				{
					posHeightTWW = 0;
					posHeightTWZAbdg = 1;
					posHeightTWK = 2;
					posHeightTWK_Top = 1;
				}
				else if(hygFlagTW == Hyg.LRM_S)
				{
					// Unlike LRM, LRM_S also lowers TWZ to 0 and sets TWW 1 and TWK_Top 2.
					posHeightTWZ = 0;
					posHeightTWW = 1;
					posHeightTWZAbdg = 2;
					posHeightTWK = 2;
					posHeightTWK_Top = 2;
				}
			} 
			else 
			{
				// Wenn nur im WW-Bereich Hygienische Komponenten gesetzt sind wird alles relativ zur WW-Stranghöhe festgelegt
				if(hygFlagTWW != Hyg.None) 
				{
					// With only the TWW flag set, the result is always bottom with TWK 7, TWW 8,
					// TWZ 6 and Abdg 5, whatever the allocation or access.
					posT = PosY.posBottom;
					posHeightTWK =7;
					posHeightTWW = 8;
					posHeightTWZ = 6;
					posHeightTWZAbdg = 5;
				}
				else // NICHTS GESETZT
				{
					// With no flags set, m_Access matters only for non-bottom allocations.
					// accessMid gives TWK, TWW, TWZ and Abdg of 3, 2, 1 and 4, and any other
					// access gives 6, 5, 4 and 7.
					if(m_Allocation == Allocation.allocBottom) 
					{
						posT = PosY.posBottom;
						posHeightTWK =8;
						posHeightTWW = 9;
						posHeightTWZ = 10;
						posHeightTWZAbdg = 7;
					}
					else 
					{
						if(m_Access == Access.accessMid) 
						{
							posT = PosY.posTop;
							posHeightTWK =3;
							posHeightTWW = 2;
							posHeightTWZ = 1;
							posHeightTWZAbdg = 4;
						}
						else 
						{
							posT = PosY.posTop;
							posHeightTWK =6;
							posHeightTWW = 5;
							posHeightTWZ = 4;
							posHeightTWZAbdg = 7;
						}
					}
				}
			}
		}// ENDE CALC


		/// <summary>
		/// Berechnet negativen oder positive Offsets beim pro Seite, 
		/// je nach dem welche Hygienische Komponenten zusätzlich gelegt worden sind und auf welche Allokation.
		/// </summary>
		/// <param name="hygFlag"></param>
		/// <param name="leftDiffHeight"></param>
		/// <param name="rightDiffHeight"></param>
		public void CalcHygOutLetDiffTW(Hyg hygFlag, out int leftDiffHeight, out int rightDiffHeight)
		{
			// Only L, LRL, LRM, LRR and R have entries. Any other flag, including the _S variants,
			// gives 0 on both sides. For allocBottom, LRL gives left +1 and right -1. Other
			// allocations swap these signs.
			if(m_Allocation == Allocation.allocBottom) 
			{
				switch(hygFlag) 
				{
					case Hyg.L:
						if(m_bCircType ==  CircType.FlatConnected) 
						{
							leftDiffHeight = 1;
							rightDiffHeight = 1;
						} 
						else 
						{
							leftDiffHeight = 1;
							rightDiffHeight = 1;
						}
						break;
					case Hyg.LRL:
						leftDiffHeight = 1;
						rightDiffHeight = -1;
						break;
					case Hyg.LRM:
						leftDiffHeight = 3;
						rightDiffHeight = 1;
						break;
					case Hyg.LRR:
						leftDiffHeight = -1;
						rightDiffHeight = 1;
						break;
					case Hyg.R:
						if(m_bCircType ==  CircType.FlatConnected) 
						{
							leftDiffHeight = 1;
							rightDiffHeight = 1;
						} 
						else 
						{
							leftDiffHeight = 1;
							rightDiffHeight = 1;
						}
						break;
					default:
						leftDiffHeight = 0;
						rightDiffHeight = 0;
						break;
				}
			} 
			else 
			{
				// For allocations other than allocBottom, L and R give no offset, and LRM raises
				// only the left side by 2.
				switch(hygFlag) 
				{
					case Hyg.L:
						leftDiffHeight = 0;
						rightDiffHeight = 0;
						break;
					case Hyg.LRL:
						leftDiffHeight = -1;
						rightDiffHeight = 1;
						break;
					case Hyg.LRM:
						leftDiffHeight = 2;
						rightDiffHeight = 0;
						break;
					case Hyg.LRR:
						leftDiffHeight = 1;
						rightDiffHeight = -1;
						break;
					case Hyg.R:
						leftDiffHeight = 0;
						rightDiffHeight = 0;
						break;
					default:
						leftDiffHeight = 0;
						rightDiffHeight = 0;
						break;
				}
			}
		}

		/// <summary>
		/// Berechnet für den TWW-Strang negativen oder positive Offsets beim pro Seite,
		/// je nach dem welche Hygienische Komponenten zusätzlich gelegt worden sind und auf welche Allokation.
		/// </summary>
		/// <param name="hygFlag"></param>
		/// <param name="leftDiffHeight"></param>
		/// <param name="rightDiffHeight"></param>
		public void CalcHygOutLetDiffTWW(Hyg hygFlag, out int leftDiffHeight, out int rightDiffHeight, Allocation alloc) 
		{
			// The offsets depend on hygFlag alone. They match the allocBottom table of
			// CalcHygOutLetDiffTW except LRM, which here gives left 1 and right 3.
			switch(hygFlag) 
			{
				case Hyg.L:
					leftDiffHeight = 1;
					rightDiffHeight = 1;
					break;
				case Hyg.LRL:
					leftDiffHeight = 1;
					rightDiffHeight = -1;
					break;
				case Hyg.LRM:
					leftDiffHeight = 1;
					rightDiffHeight = 3;
					break;
				case Hyg.LRR:
					leftDiffHeight = -1;
					rightDiffHeight = 1;
					break;
				case Hyg.R:
					leftDiffHeight = 1;
					rightDiffHeight = 1;
					break;
				default:
					leftDiffHeight = 0;
					rightDiffHeight = 0;
					break;
			}
		}

		/// <summary>
		/// Benutzerdefinierte Einstellung werden aus Xml geladen
		/// </summary>
		/// <param name="xmlDoc"></param>
		public override void InitFromXML(System.Xml.XmlDocument xmlDoc)
		{
			// Each modul attribute is parsed before it is compared, so a bad trade entry throws
			// even if a TW trade follows. Only the first TW trade is read, and if there is none
			// the fields keep their values.
			foreach(System.Xml.XmlNode tradeNode in xmlDoc.SelectNodes("project/trade") )
			{
				// Gewerknamen holen
				Modul modul = (Modul)Enum.Parse(typeof(Modul), tradeNode.Attributes["modul"].Value);
				if(modul == Modul.TW) 
				{
					// Die Eigenschaften aus dem prop_data-Knoten lesen
					System.Xml.XmlNode propNode = tradeNode.SelectSingleNode("prop_data");

					// OBJECT:
					m_Allocation = (Allocation)Enum.Parse(typeof(Allocation), propNode.Attributes["allocation"].Value);
					// Attributes read without a null check are required. A missing one throws at
					// .Value, and unknown text throws in Enum.Parse or bool.Parse, so fields
					// assigned before that point are already changed.
					m_Access = (Access)Enum.Parse(typeof(Access), propNode.Attributes["access"].Value);
					m_bCircType = (CircType)Enum.Parse(typeof(CircType), propNode.Attributes["circ_type"].Value);
					m_bOnlyConnection =  bool.Parse(propNode.Attributes["only_connection"].Value);
					m_bUseCircTW =    bool.Parse(propNode.Attributes["use_circ_tw"].Value);
					m_bTWW_Loop = bool.Parse(propNode.Attributes["tww_loop"].Value);
					m_bTW_Loop =  bool.Parse(propNode.Attributes["tw_loop"].Value);
					// 6.2
					m_bLastStrandArm = propNode.Attributes["last_strand_arm"] != null && bool.Parse(propNode.Attributes["last_strand_arm"].Value);
					if(propNode.Attributes["bypass"]!=null)
					{
						m_bBypass = bool.Parse(propNode.Attributes["bypass"].Value);
					} 
					else
					{
						m_bBypass = false;
					}
					// 6.3
					if(propNode.Attributes["tw_dynamic"]!=null)
					{
						m_bDynamicStroemungsteilerTW =  bool.Parse(propNode.Attributes["tw_dynamic"].Value);
					} 
						else
					{
						m_bDynamicStroemungsteilerTW = false;
					}

					if(propNode.Attributes["vav_tw"]!=null)
					{
						m_VAVTW = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["vav_tw"].Value);
					}
					else 
					{
						m_VAVTW = ImageSubType.TW_SpuelAbzweigVentil;
					}

					if(propNode.Attributes["vav_tww"]!=null)
					{
						m_VAVTWW = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["vav_tww"].Value);
					}
						else
					{
						m_VAVTWW = ImageSubType.TWW_SpuelAbzweigVentil;
					}

					// BILDER:
					m_TW1 = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["tw1"].Value);
					// The image attributes are required and are read after the optional ones, so a
					// failure here leaves the flags above already updated.
					m_TW2 =(ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["tw2"].Value);
					m_TW3 = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["tw3"].Value);
					m_TWW1 =(ImageSubType)Enum.Parse(typeof(ImageSubType),  propNode.Attributes["tww1"].Value);
					m_TWW2 = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["tww2"].Value);
					m_TWW3 = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["tww3"].Value);
					m_TWZ2 = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["twz2"].Value);
					m_StrandArmaTW =  (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["strand_arma_tw"].Value);
					m_StrandArmaTWW = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["strand_arma_tww"].Value);
					m_StrandArmaTWZ =  (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["strand_arma_twz"].Value);
					m_TeeTW = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["tee_tw"].Value);
					m_TeeTWW = (ImageSubType)Enum.Parse(typeof(ImageSubType), propNode.Attributes["tee_tww"].Value);
					break;
				}
			}

		}



		
	}
}
