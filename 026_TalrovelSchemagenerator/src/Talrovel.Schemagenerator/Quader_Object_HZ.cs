/*
 * Builds the drawing for one heating consumer cell. Assemble first checks TestAssemble, then turns
 * the allocation (bottom or top) into a row edge, two indices and three angles, and runs one of
 * two builders. AS1 lays a supply pipe and a return pipe across the cell, with T branches, angles
 * and optional valve fittings leading to the consumer symbol. AS0 places the consumer and its
 * fittings but makes no connections. Both builders first record the cell's minimum widths and stop
 * there on a width-only pass; otherwise they replace m_rc with a new raster container and fill it.
 * SetPropData must supply DlgWizard_PropHZ_Data before Assemble, because Assemble reads it once
 * TestAssemble passes.
 */
namespace Talrovel.Schemagenerator {
	/// <summary>
	/// SchemaGenerator - Quader_Object_HZ-Klasse - Objekt-Quader für Heizung
	/// Die Bedeutung der Hilfsmarkierungen siehe Projekt: Quader_Container-Klasse!
	/// </summary>
	public class Quader_Object_HZ : Quader_Object {
		// Hilfsmember
		// ***********
		private DlgWizard_PropHZ_Data m_propDataHZ;

		// Konstruktor
		// ***********
        public Quader_Object_HZ(Quader_Base prevQuader, bool bLast, ImageType iconType, ObjectLocation location, int nMediumFlag)
            : base(prevQuader, bLast, iconType, location, nMediumFlag) {}

		// Öffentliche Methoden:
		// *********************
        public override void SetPropData(DlgWizard_Prop_Data_Base data) {
			// The direct cast throws InvalidCastException for any other property data type, so
			// only heating property data may be passed in here.
			m_propDataHZ = (DlgWizard_PropHZ_Data) data;
		}

		/// <summary>
		/// Returns false without drawing when TestAssemble fails or the allocation is neither
		/// bottom nor top; otherwise the chosen builder runs and the method returns true.
		/// </summary>
		public override bool Assemble() {
			if (!TestAssemble())
				return false;
			// Bottom allocation places the supply at index 1 and the return at index 0 from the
			// bottom edge. Top allocation uses supply 1 and return 2 from the top edge, with the T
			// and angle directions turned to match. m_bOnlyConnection selects AS0, which joins
			// nothing with pipes.
			switch (m_propDataHZ.m_Allocation) {
				case Allocation.allocBottom:
					if (!m_propDataHZ.m_bOnlyConnection)
						AS1(PosY.posBottom, 1, 0, Angle.LINKS, Angle.OBEN, Angle.LINKS);
					else
						AS0(PosY.posBottom, 1, 0, Angle.LINKS, Angle.OBEN, Angle.LINKS);
					return true;
				case Allocation.allocTop:
					if (!m_propDataHZ.m_bOnlyConnection)
						AS1(PosY.posTop, 1, 2, Angle.RECHTS, Angle.RECHTS, Angle.UNTEN);
					else
						AS0(PosY.posTop, 1, 2, Angle.RECHTS, Angle.RECHTS, Angle.UNTEN);
					return true;
				// Any other allocation value leaves m_rc as it was and reports failure to the
				// caller.
				default:
					return false;
			}
		}

		// Hilfsmethoden:
		// **************
		private void AS1(PosY varPosY, int indexVL, int indexRL, Angle varT_Angle, Angle varAngle1, Angle varAngle2) {

			// The symbol table is indexed by the numeric value of the icon type. Connection 0
			// drives the supply (HZV) half and connection 1 drives the return (HZR) half; each is
			// null-checked below before its half draws anything.
			SymbolData data = MyGlobals.g_SymbolData[(int)m_iconType];
			SymbolData.SymbolConnection con0 = data.GetSymbolConnection(0);
			SymbolData.SymbolConnection con1 = data.GetSymbolConnection(1);

			// Ermittle Mindestbreite des Quaders:
            setQuderMinWidths(data.m_nSpaceLeft, data.m_nSpaceRight, 2);  // mind. 2 Höhen im Quader benötigt
            // A width-only pass ends here, once setQuderMinWidths has recorded the space the
            // symbol needs (at least two heights). Nothing is drawn, and m_rc keeps its earlier
            // value.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return; // nur Quaderbreite ermitteln? Ende...

			// Zeichne Quader ...
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
            // A fresh container sized from the cell height and the left and right widths replaces
            // any earlier drawing. The floor slab row is laid along the bottom before any pipe
            // pieces.
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

			// VORLAUF (Attribut sind Fixwert):
			Q_RasterObj_Base temp, temp6, temp4, temp7, temp3, temp2, temp1, temp8, temp9;
            // Both supply interfaces use the same index, at the far left and far right edges. temp
            // is the edge the section-tagged leg starts from, and temp4 is the edge the run ends
            // at.
            temp = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, varPosY, indexVL, false, false); // länge: 2-16
            temp4 = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, Angle.LINKS, PosX.posRightMax, 0, true, varPosY, indexVL, false, false); // länge: 2-16
			// bei Links-Elementen Vorlauf und Rücklauf (nur aufseiten Verbraucher) tauschen ...
            if (m_location == ObjectLocation.Left) {
                // For left-side cells the two edge interfaces swap roles, so the section-tagged
                // leg starts at the right edge instead of the left.
                temp7 = temp;
                temp = temp4;
                temp4 = temp7;
			}
			// Without a supply connection the two edges are joined by one straight pipe carrying
			// m_sectionData2.
			if (con0 != null) {							// bei leeren Quadern sollen überhaupt keine Symbole gesetzt werden ...
				switch (con0.m_Dir) {
						// *** Variante 1: Erzeuger T-Leitung A ***
						// ----------------------------------
					case 'R':
						// ... 'R' ...
						HelpString = "VL-AS1()-R";
						// The T column depends on the return direction: 3 when the return also
						// leaves to the right, otherwise 2. Without a valve, the T and the angle
						// both move one column in. So with a right-leaving return the supply T
						// stays one column beyond the return T: 3 against 2 with a valve, 2
						// against 1 without.
						int iVL_T;
						if (con1.m_Dir == 'R')
							iVL_T = 3;
						else
							iVL_T = 2;
                        temp2 = m_rc.setRaster_Consumer(m_iconType, Medium.HZV, 0, Angle.OBEN, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, con0.m_Height, true, m_sectionData1); // länge: 2-16
                        if (!hasFlag(Flag.flgVentil, con0.m_ConFlag))
                            temp6 = m_rc.setRaster_T(ImageSubType.VL_Abzweig, Medium.HZV, 0, varT_Angle, PosX.posRight, iVL_T - 1, true, varPosY, indexVL, false);
                        else
                            temp6 = m_rc.setRaster_T(ImageSubType.VL_Abzweig, Medium.HZV, 0, varT_Angle, PosX.posRight, iVL_T, true, varPosY, indexVL, false);
                        // Only the leg from the entry edge to the T carries m_sectionData2; every
                        // later leg in this run uses plain connect.
                        m_rc.connectWithSection(temp, temp6, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, m_sectionData2);
						// Ventil:
                        if (hasFlag(Flag.flgVentil, con0.m_ConFlag)) {
                            temp8 = m_rc.setRaster_Angle(ImageSubType.VL_Winkel, Medium.HZV, 0, varAngle1, PosX.posRight, iVL_T, true, PosY.posBottom, con0.m_Height, true, "roAng");
                            m_rc.connect(temp6, temp8, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
                            // The thermostat valve variant depends on m_bThermostatMitRegler. The
                            // branch chain becomes T, angle, valve at column index 1, then the
                            // consumer.
                            ImageSubType vTyp1 = m_propDataHZ.m_bThermostatMitRegler ? ImageSubType.HB_Ventil_Thermostat_m : ImageSubType.HB_Ventil_Thermostat_o;
                            Q_RasterObj_Base temp10 = m_rc.setRaster_Armature(vTyp1, Medium.HZV, 0, Angle.LINKS, PosX.posRight, 1, true, PosY.posBottom, con0.m_Height, true);
                            m_rc.connect(temp8, temp10, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
                            m_rc.connect(temp10, temp2, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
                        } else {
                            // Without a valve the angle takes the same reduced column as the T
                            // placed above, and the angle connects straight to the consumer.
                            iVL_T--;
                            temp8 = m_rc.setRaster_Angle(ImageSubType.VL_Winkel, Medium.HZV, 0, varAngle1, PosX.posRight, iVL_T, true, PosY.posBottom, con0.m_Height, true, "roAng");
                            m_rc.connect(temp6, temp8, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
                            m_rc.connect(temp8, temp2, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
                        }
                        // The through run continues from the T to the exit edge, so the pipe is
                        // drawn across the whole cell next to the branch.
                        m_rc.connect(temp6, temp4, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
						break;

						// *** Variante 2: "Zufällig" T-Leitung B ***
						// ----------------------------------
					case 'U':
						// ... 'U' ...
						HelpString = "VL-AS1()-U";
						// unwichtig: Winkelstellung evtl. T-Teil! (standardmäßig 'links')
						Angle AngleTUstein;
						// The consumer faces left for HZ07_T6Heizkoerper, up for
						// HZ08_Badheizkoerper at bottom allocation, and right for every other
						// icon. The same rule recurs in the return 'U' branch and once in AS0.
						if (m_iconType == ImageType.HZ07_T6Heizkoerper)
							AngleTUstein = Angle.LINKS;
						else
							AngleTUstein = Angle.RECHTS;
						// Ausnahme: Badheizkörper mit T-Bar
						if (m_iconType == ImageType.HZ08_Badheizkoerper && m_propDataHZ.m_Allocation == Allocation.allocBottom)
							AngleTUstein = Angle.OBEN;
                        temp1 = m_rc.setRaster_Consumer(m_iconType, Medium.HZV, 0, AngleTUstein, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, con0.m_Height, true, m_sectionData1); // länge: 2-16
                        // In this branch the T sits in the consumer's own column, so no angle
                        // piece lies between T and consumer.
                        temp6 = m_rc.setRaster_T(ImageSubType.VL_Abzweig, Medium.HZV, 0, varT_Angle, con0.m_PosX, con0.m_PosXIndex, true, varPosY, indexVL, false); // länge: 1-15
                        m_rc.connectWithSection(temp, temp6, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, m_sectionData2);
						// Ventil:
                        if (hasFlag(Flag.flgVentil, con0.m_ConFlag)) {
							Q_RasterObj_Base temp3_;
                            ImageSubType vTyp1 = m_propDataHZ.m_bThermostatMitRegler ? ImageSubType.HB_Ventil_Thermostat_m_senkrecht : ImageSubType.HB_Ventil_Thermostat_o;
                            // The vertical valve sits one height below the consumer connection at
                            // bottom allocation and one height above it at top allocation. For
                            // example, m_Height 4 gives height 3 or 5.
                            if (m_propDataHZ.m_Allocation == Allocation.allocBottom)    // Position des Ventils abhängig von Armaturenhöhe!
                                temp3_ = m_rc.setRaster_Armature(vTyp1, Medium.HZV, 0, Angle.OBEN, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, con0.m_Height - 1, true); // länge: 1-16
                            else
                                temp3_ = m_rc.setRaster_Armature(vTyp1, Medium.HZV, 0, Angle.OBEN, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, con0.m_Height + 1, true); // länge: 1-16
                            m_rc.connect(temp6, temp3_, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
                            m_rc.connect(temp3_, temp1, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
                        } else
                            m_rc.connect(temp6, temp1, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
                        m_rc.connect(temp6, temp4, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
						break;

						// *** Variante 3: l-Leitung ***
						// ----------------------------------
					default:
						// ... nichts!
						m_rc.connectWithSection(temp, temp4, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, m_sectionData2);
						break;
				}
			} else
                m_rc.connectWithSection(temp, temp4, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, m_sectionData2);

			// RÜCKLAUF (Attribut sind Fixwert):
            temp = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, varPosY, indexRL, false, false); // länge: 2-16
            // The return repeats the supply layout on its own index with return pipe types and
            // medium, reusing temp and temp4 for its edges and swapping them again for left-side
            // cells.
            temp4 = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, Angle.LINKS, PosX.posRightMax, 0, true, varPosY, indexRL, false, false); // länge: 2-16
			// bei Links-Elementen Vorlauf und Rücklauf (nur aufseiten Verbraucher) tauschen ...
            if (m_location == ObjectLocation.Left) {
                temp7 = temp;
                temp = temp4;
                temp4 = temp7;
			}

			// As with the supply, a missing return connection yields one straight edge-to-edge
			// pipe carrying m_sectionData2.
			if (con1 != null) {							// bei leeren Quadern sollen überhaupt keine Symbole gesetzt werden ...
				switch (con1.m_Dir) {
						// *** Variante 1: Erzeuger T-Leitung A ***
						// ----------------------------------
					case 'R':
						// ... 'R' ...
						HelpString = "RL-AS1()-R";
                        temp3 = m_rc.setRaster_Consumer(m_iconType, Medium.HZR, 0, varAngle1, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con1.m_Height, true, m_sectionData1); // länge: 2-16
                        // The return fitting follows the valve flag of con0, not con1, here and in
                        // the 'U' branch below.
                        if (hasFlag(Flag.flgVentil, con0.m_ConFlag)) { // Ventil:
							// With the flag set, the return T and angle sit at column index 2 and
							// the static return fitting at index 1, between the angle and the
							// consumer. Without it, T and angle sit at index 1 and the angle joins
							// the consumer directly.
							const int iRL_T = 2;	// (MUSS !!!!!!!!!!!!! 2 sein!)
                            temp2 = m_rc.setRaster_T(ImageSubType.RL_Abzweig, Medium.HZR, 0, varT_Angle, PosX.posRight, iRL_T, true, varPosY, indexRL, false); // länge: 1-15
                            m_rc.connectWithSection(temp, temp2, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, m_sectionData2);
                            temp8 = m_rc.setRaster_Angle(ImageSubType.RL_Winkel, Medium.HZR, 0, varAngle1, PosX.posRight, iRL_T, true, PosY.posBottom, con1.m_Height, true, "roAng"); // länge: 0-14
                            m_rc.connect(temp2, temp8, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
                            temp9 = m_rc.setRaster_Armature(ImageSubType.RL_Ruecklaufverschraubung_statisch, Medium.HZR, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, con1.m_Height, true); // länge: 1-16
                            m_rc.connect(temp8, temp9, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
                            m_rc.connect(temp9, temp3, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
		                } else {        // OHNE Ventil:
							const int iRL_T = 1;	// (MUSS !!!!!!!!!!!!! 1 sein!)
                            temp2 = m_rc.setRaster_T(ImageSubType.RL_Abzweig, Medium.HZR, 0, varT_Angle, PosX.posRight, iRL_T, true, varPosY, indexRL, false); // länge: 1-15
                            m_rc.connectWithSection(temp, temp2, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, m_sectionData2);
                            temp8 = m_rc.setRaster_Angle(ImageSubType.RL_Winkel, Medium.HZR, 0, varAngle1, PosX.posRight, iRL_T, true, PosY.posBottom, con1.m_Height, true, "roAng"); // länge: 1-15
                            m_rc.connect(temp2, temp8, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
                            m_rc.connect(temp8, temp3, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);

                        }
                        // As in the supply, the T then connects onward to the exit edge to
                        // complete the through run.
                        m_rc.connect(temp2, temp4, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
						break;

						// *** Variante 2: Verbraucher nach LINKS (überschreitet T-Leitung) ***
						// ----------------------------------
					case 'L':
						// ... 'L' ...
						HelpString = "RL-AS1()-L";
                        // For a consumer reached leftwards, T and angle sit two columns past the
                        // consumer's column index and the fitting one past it. For example,
                        // m_PosXIndex 0 puts T and angle at 2, the fitting at 1 and the consumer
                        // at 0. This branch places the fitting without checking any valve flag.
                        temp2 = m_rc.setRaster_T(ImageSubType.RL_Abzweig, Medium.HZR, 0, varT_Angle, con1.m_PosX, con1.m_PosXIndex + 2, true, varPosY, indexRL, false); // länge: 1-15
                        m_rc.connectWithSection(temp, temp2, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, m_sectionData2);						
                        temp8 = m_rc.setRaster_Angle(ImageSubType.RL_Winkel, Medium.HZR, 0, varAngle2, con1.m_PosX, con1.m_PosXIndex + 2, true, PosY.posBottom, con1.m_Height, true, "roAng"); // länge: 0-14
                        m_rc.connect(temp2, temp8, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
                        temp9 = m_rc.setRaster_Armature(ImageSubType.RL_Ruecklaufverschraubung_statisch, Medium.HZR, 0, Angle.RECHTS, con1.m_PosX, con1.m_PosXIndex + 1, true, PosY.posBottom, con1.m_Height, true); // länge: 1-16
                        m_rc.connect(temp8, temp9, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
                        temp3 = m_rc.setRaster_Consumer(m_iconType, Medium.HZR, 0, Angle.OBEN, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con1.m_Height, true, m_sectionData1); // länge: 2-16
                        m_rc.connect(temp9, temp3, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);

                        m_rc.connect(temp2, temp4, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
						break;

						// *** Variante 3: "Zufällig" T-Leitung B ***
						// ----------------------------------
					case 'U':
						// ... 'U' ...
						HelpString = "RL-AS1()-U";
						// unwichtig: Winkelstellung evtl. T-Teil! (standardmäßig 'links')
						Angle AngleTUsteinr;
						// The same orientation rule as in the supply 'U' branch, applied to the
						// return consumer placement.
						if (m_iconType == ImageType.HZ07_T6Heizkoerper)
							AngleTUsteinr = Angle.LINKS;
						else
							AngleTUsteinr = Angle.RECHTS;
						// Ausnahme: Badheizkörper mit T-Bar
						if (m_iconType == ImageType.HZ08_Badheizkoerper && m_propDataHZ.m_Allocation == Allocation.allocBottom)
							AngleTUsteinr = Angle.OBEN;                   
                        temp3 = m_rc.setRaster_Consumer(m_iconType, Medium.HZR, 0, AngleTUsteinr, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con1.m_Height, true, m_sectionData1); // länge: 2-16
                        temp2 = m_rc.setRaster_T(ImageSubType.RL_Abzweig, Medium.HZR, 0, varT_Angle, con1.m_PosX, con1.m_PosXIndex, true, varPosY, indexRL, false); // länge: 1-15
                        m_rc.connectWithSection(temp, temp2, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, m_sectionData2);

                        // The fitting's column comes from con1, but its height is con0.m_Height
                        // minus or plus 1, the same height the supply valve gets in its 'U'
                        // branch.
                        if (hasFlag(Flag.flgVentil, con0.m_ConFlag)) { // Ventil:
							Q_RasterObj_Base temp9_;
                            if (m_propDataHZ.m_Allocation == Allocation.allocBottom)    // Position des Ventils abhängig von Armaturenhöhe!
                                temp9_ = m_rc.setRaster_Armature(ImageSubType.RL_Ruecklaufverschraubung_statisch, Medium.HZR, 0, Angle.OBEN, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con0.m_Height - 1, true); // länge: 1-16
                            else
                                temp9_ = m_rc.setRaster_Armature(ImageSubType.RL_Ruecklaufverschraubung_statisch, Medium.HZR, 0, Angle.OBEN, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con0.m_Height + 1, true); // länge: 1-16
                            m_rc.connect(temp2, temp9_, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
                            m_rc.connect(temp9_, temp3, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
                        } else
                            m_rc.connect(temp2, temp3, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
                        m_rc.connect(temp2, temp4, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
						break;

						// *** Variante 4: l-Leitung ***
						// ----------------------------------
					default:
						// ... nichts!
						m_rc.connectWithSection(temp, temp4, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, m_sectionData2);
						break;
				}
			} else
                m_rc.connectWithSection(temp, temp4, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, m_sectionData2);
		}										// Ende: Methode ..AS1()


		/// <summary>
		/// Connection-only variant with the same parameters as AS1. It places the edge interfaces,
		/// the consumer and any valve fittings, but calls neither connect nor connectWithSection
		/// and places no T or angle pieces.
		/// </summary>
		private void AS0(PosY varPosY, int indexVL, int indexRL, Angle varT_Angle, Angle varAngle1, Angle varAngle2) {

			SymbolData data = MyGlobals.g_SymbolData[(int)m_iconType];
			SymbolData.SymbolConnection con0 = data.GetSymbolConnection(0);
			SymbolData.SymbolConnection con1 = data.GetSymbolConnection(1);

			// Ermittle Mindestbreite des Quaders:
            setQuderMinWidths(data.m_nSpaceLeft, data.m_nSpaceRight, 2);  // mind. 2 Höhen im Quader benötigt
            // The same width-only early exit as in AS1.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return; // nur Quaderbreite ermitteln? Ende...

			// Zeichne Quader ...
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

			// VORLAUF (Attribut sind Fixwert):
			Q_RasterObj_Base temp, temp6, temp5;
            // The edge interfaces are placed and swapped for left-side cells as in AS1, but
            // nothing in this method joins them.
            temp = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, varPosY, indexVL, false, false); // länge: 2-16
            temp6 = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, Angle.LINKS, PosX.posRightMax, 0, true, varPosY, indexVL, false, false); // länge: 2-16
			// bei Links-Elementen Vorlauf und Rücklauf (nur aufseiten Verbraucher) tauschen ...
            if (m_location == ObjectLocation.Left) {
                temp5 = temp;
                temp = temp6;
                temp6 = temp5;
			}

			// unwichtig: Winkelstellung T-Gussteil! (standardmäßig 'links')
			Angle AngleTUgusstein;
			// Computed once here and shared by the supply and return 'U' branches below.
			if (m_iconType == ImageType.HZ07_T6Heizkoerper)
				AngleTUgusstein = Angle.LINKS;
			else
				AngleTUgusstein = Angle.RECHTS;
			// Ausnahme: Badheizkörper mit T-Bar
			if (m_iconType == ImageType.HZ08_Badheizkoerper && m_propDataHZ.m_Allocation == Allocation.allocBottom)
				AngleTUgusstein = Angle.OBEN;

			Q_RasterObj_Base temp3, temp2, temp1;
			// A null con0 leaves the supply half without consumer or valve; unlike AS1, no
			// straight pipe replaces it.
			if (con0 != null) {							// bei leeren Quadern sollen überhaupt keine Symbole gesetzt werden ...
				ImageSubType vTyp2 = m_propDataHZ.m_bThermostatMitRegler ? ImageSubType.HB_Ventil_Thermostat_m : ImageSubType.HB_Ventil_Thermostat_o;
				switch (con0.m_Dir) {
						// *** Variante 1: Erzeuger nach RECHTS ***
						// ----------------------------------
					case 'R':
						// ... 'R' ...
						HelpString = "VL-AS0()-R";
                        // For 'R' the valve goes at column index 1 beside the consumer. For 'U'
                        // the same valve type goes in the consumer's column, at con0.m_Height
                        // minus 1 for bottom allocation and plus 1 for top allocation.
                        temp2 = m_rc.setRaster_Consumer(m_iconType, Medium.HZV, 0, Angle.OBEN, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, con0.m_Height, true, m_sectionData1); // länge: 2-16
                        // Ventil:
                        if (hasFlag(Flag.flgVentil, con0.m_ConFlag))
                            m_rc.setRaster_Armature(vTyp2, Medium.HZV, 0, Angle.LINKS, PosX.posRight, 1, true, PosY.posBottom, con0.m_Height, true); // länge: 1-16
						break;

						// *** Variante 2: "Zufällig" T-Leitung B ***
						// ----------------------------------
					case 'U':
						// ... 'U' ...
						HelpString = "VL-AS0()-U";
                        temp1 = m_rc.setRaster_Consumer(m_iconType, Medium.HZV, 0, AngleTUgusstein, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, con0.m_Height, true, m_sectionData1); // länge: 2-16
						// Ventil:
                        if (hasFlag(Flag.flgVentil, con0.m_ConFlag)) {
							Q_RasterObj_Base temp3_;
                            if (m_propDataHZ.m_Allocation == Allocation.allocBottom)    // Position des Ventils abhängig von Armaturenhöhe!
                                temp3_ = m_rc.setRaster_Armature(vTyp2, Medium.HZV, 0, Angle.OBEN, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, con0.m_Height - 1, true); // länge: 1-16
                            else
                                temp3_ = m_rc.setRaster_Armature(vTyp2, Medium.HZV, 0, Angle.OBEN, con0.m_PosX, con0.m_PosXIndex, true, PosY.posBottom, con0.m_Height + 1, true); // länge: 1-16
                        }
						break;

						// *** Variante 3: l-Leitung ***
						// ----------------------------------
					default:
						// ... nichts!
						break;
				}
			}

			// RÜCKLAUF (Attribut sind Fixwert):
            temp = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, varPosY, indexRL, false, false); // länge: 2-16
            // Return edges are placed like the supply edges, on indexRL with the return pipe type.
            temp6 = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, Angle.LINKS, PosX.posRightMax, 0, true, varPosY, indexRL, false, false); // länge: 2-16
			// bei Links-Elementen Vorlauf und Rücklauf (nur aufseiten Verbraucher) tauschen ...
            if (m_location == ObjectLocation.Left) {
                temp5 = temp;
                temp = temp6;
                temp6 = temp5;
			}

			// A null con1 or an unmatched direction places nothing for the return half.
			if (con1 != null) {							// bei leeren Quadern sollen überhaupt keine Symbole gesetzt werden ...
				switch (con1.m_Dir) {
						// *** Variante 1: Verbraucher nach UNTEN ***
						// ----------------------------------
					case 'U':
						// ... 'U' ...
						HelpString = "RL-AS0()-U";
                        m_rc.setRaster_Consumer(m_iconType, Medium.HZR, 0, AngleTUgusstein, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con1.m_Height, true, m_sectionData1); // länge: 2-16
						// Ventil:
                        if (hasFlag(Flag.flgVentil, con0.m_ConFlag)) {
						    // As in AS1, the decision uses con0's valve flag and the height uses
						    // con0.m_Height minus or plus 1, while the column comes from con1.
						    if (m_propDataHZ.m_Allocation == Allocation.allocBottom)    // Position des Ventils abhängig von Armaturenhöhe!
                                m_rc.setRaster_Armature(ImageSubType.RL_Ruecklaufverschraubung_statisch, Medium.HZR, 0, Angle.OBEN, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con0.m_Height - 1, true); // länge: 1-16
		                    else
                                m_rc.setRaster_Armature(ImageSubType.RL_Ruecklaufverschraubung_statisch, Medium.HZR, 0, Angle.OBEN, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con0.m_Height + 1, true); // länge: 1-16
		                }
						break;

						// *** Variante 2: Verbraucher nach RECHTS ***
						// ----------------------------------
					case 'R':
						// ... 'R' ...
						HelpString = "RL-AS0()-R";
                        m_rc.setRaster_Consumer(m_iconType, Medium.HZR, 0, varAngle1, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con1.m_Height, true, m_sectionData1); // länge: 2-16
                        // Ventil:
                        if (hasFlag(Flag.flgVentil, con0.m_ConFlag))
                            m_rc.setRaster_Armature(ImageSubType.RL_Ruecklaufverschraubung_statisch, Medium.HZR, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, con1.m_Height, true); // länge: 1-16
						break;

						// *** Variante 3: Verbraucher nach LINKS (überschreitet T-Leitung) ***
						// ----------------------------------
					case 'L':
						// ... 'L' ...
						HelpString = "RL-AS0()-L";
                        // For a leftward return the fitting sits one column past the consumer's
                        // column index and the consumer at that index, with no T or angle between
                        // them.
                        m_rc.setRaster_Armature(ImageSubType.RL_Ruecklaufverschraubung_statisch, Medium.HZR, 0, Angle.RECHTS, con1.m_PosX, con1.m_PosXIndex + 1, true, PosY.posBottom, con1.m_Height, true); // länge: 1-16
                        m_rc.setRaster_Consumer(m_iconType, Medium.HZR, 0, Angle.OBEN, con1.m_PosX, con1.m_PosXIndex, true, PosY.posBottom, con1.m_Height, true, m_sectionData1); // länge: 2-16
						break;

						// *** Variante 4: l-Leitung ***
						// ----------------------------------
					default:
						// ... nichts!
						break;
				}
			}
		}										// Ende: Methode ..AS0()
	}											// Ende: Klasse
}												// Ende: Namensbereich
