/*
 * Builds the drawing for one NG-type consumer cell on medium NGG. Assemble checks TestAssemble,
 * then maps bottom or top allocation to a row edge and a T angle for AS1. AS1 records the minimum
 * widths, stops if only widths are wanted, and otherwise rebuilds m_rc. With m_bOnlyConnection
 * only the consumer is placed; otherwise a single pipe runs edge to edge, with a T branching to
 * the consumer.
 */
namespace Talrovel.Schemagenerator {
	/// <summary>
	/// SchemaGenerator - Quader_Object_NG-Klasse - Objekt-Quader für Heizung
	/// Die Bedeutung der Hilfsmarkierungen siehe Projekt: Quader_Container-Klasse!
	/// </summary>
	public class Quader_Object_NG : Quader_Object {
		// Hilfsmember
		// ***********
        private DlgWizard_PropNG_Data m_propDataNG;

		// Konstruktor
		// ***********
        public Quader_Object_NG(Quader_Base prevQuader, bool bLast, ImageType iconType, ObjectLocation location, int lastMediumFlag)
            : base(prevQuader, bLast, iconType, location, lastMediumFlag) {}

		// Öffentliche Methoden:
		// *********************
        public override void SetPropData(DlgWizard_Prop_Data_Base data) {
			// The direct cast throws InvalidCastException for any other property data type;
			// Assemble reads this field after TestAssemble, so this call must come first.
			m_propDataNG = (DlgWizard_PropNG_Data)data;
		}
		
        public override bool Assemble() {
            if(!TestAssemble())
				return false;

			// Bottom allocation uses the bottom edge with the T turned left, and top allocation
			// the top edge turned right. Other values return false without drawing.
			switch (m_propDataNG.m_Allocation) {
				case Allocation.allocBottom:
					AS1(PosY.posBottom, Angle.LINKS);
					return true;
				case Allocation.allocTop:
					AS1(PosY.posTop, Angle.RECHTS);
					return true;
				default:
					return false;
			}
			
		}
		
		// Hilfsmethoden:
		// **************
        private void AS1(PosY varPosY, Angle varT_Angle) {

			// Only connection 0 of the symbol is read; its column fixes both the consumer and the
			// T position.
			SymbolData data = MyGlobals.g_SymbolData[(int)m_iconType];
			SymbolData.SymbolConnection con0 = data.GetSymbolConnection(0);
			
			// Ermittle Mindestbreite des Quaders:
            setQuderMinWidths(data.m_nSpaceLeft, data.m_nSpaceRight, 2);  // mind. 2 Höhen im Quader benötigt
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return; // nur Quaderbreite ermitteln? Ende...

			// Zeichne Quader ...
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
            // Unlike the heating cell, the floor row here uses the line variant of the slab image.
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

			// In both modes the consumer sits at the fixed height 3, facing down, in the column
			// given by con0.
			if (m_propDataNG.m_bOnlyConnection)
                m_rc.setRaster_Consumer(m_iconType, Medium.NGG, 0, Angle.UNTEN, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, 3, true, m_sectionData1);
            // Leitung:
			else {
				Q_RasterObj_Base temp, temp1, temp2, temp3, temp4;
                // Both edge interfaces use index 1 and the same angle. Left-side cells swap them,
                // so the section-tagged leg starts at the right edge.
                temp = m_rc.setRaster_Interface(ImageSubType.NG_Rohr, Medium.NGG, 0, Angle.LINKS, PosX.posLeftMax, 0, true, varPosY, 1, true, false);
                temp2 = m_rc.setRaster_Interface(ImageSubType.NG_Rohr, Medium.NGG, 0, Angle.LINKS, PosX.posRightMax, 0, true, varPosY, 1, true, false);

                // bei Links-Elementen Vorlauf und Rücklauf (nur aufseiten Verbraucher) tauschen ...
                if (m_location == ObjectLocation.Left) {
                    temp3 = temp;
                    temp = temp2;
                    temp2 = temp3;
                }

                // The T sits in the consumer's column. Only the leg from the entry edge to the T
                // carries m_sectionData2; the branch and the onward pipe use plain connect.
                temp1 = m_rc.setRaster_T(ImageSubType.NG_Abzweig, Medium.NGG, 0, varT_Angle, con0.m_PosX, con0.m_PosXIndex, true, varPosY, 1, true);
                m_rc.connectWithSection(temp, temp1, ImageSubType.NG_Rohr, Medium.NGG, 0, m_sectionData2);

                temp4 = m_rc.setRaster_Consumer(m_iconType, Medium.NGG, 0, Angle.UNTEN, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, 3, true, m_sectionData1);
                m_rc.connect(temp1, temp4, ImageSubType.NG_Rohr, Medium.NGG, 0);
                m_rc.connect(temp1, temp2, ImageSubType.NG_Rohr, Medium.NGG, 0);
			}
		}
	}
}
