/*
 * Builds the raster drawing for one branch block with three horizontal pipe lines for the media
 * TWK, TWW and TWZ, each with a T piece that feeds a riser armature leading to an interface toward
 * the next block. Assemble first passes TestAssemble, then decides whether a bypass is drawn, and
 * then hands the layout to AS1 or AS2 according to the circulation type. Both layouts record the
 * minimum widths, stop there when only widths are wanted, and otherwise fill a new
 * Q_RasterContainer line by line. AS2 is the AS1 layout moved up one row, with inliner parts added
 * in the freed bottom row. SetPropData has to run before Assemble, because every step reads
 * m_propDataTW.
 */
namespace Talrovel.Schemagenerator
{
	class Quader_Branch_TW : Quader_Branch
	{
		/// <summary>
		/// Property data read by Assemble, AS1 and AS2; AS1 and AS2 can also overwrite its
		/// m_StrandArmaTWZ.
		/// </summary>
		DlgWizard_PropTW_Data m_propDataTW;
		/// <summary>
		/// Set on every Assemble that passes TestAssemble; the layouts read it only inside their
		/// m_bLast branches.
		/// </summary>
		bool m_bShowBypas;

		public Quader_Branch_TW(Quader_Base prevQuader, bool bLast)
			: base(prevQuader, bLast)
		{ }

		public override void SetPropData(DlgWizard_Prop_Data_Base data)
		{
			// The cast throws InvalidCastException for any other data type; a null passes here and
			// fails later, when Assemble dereferences it.
			m_propDataTW = (DlgWizard_PropTW_Data)data;
		}
		public override bool Assemble()
		{
			if (!TestAssemble())
				return false;
			// The bypass is shown only when all three conditions hold: m_bBypass is set, the last
			// medium flag contains TWW, and the circulation type is not BasicTWZ. For example,
			// m_bBypass true with BasicTWZ gives false.
			if (m_propDataTW.m_bBypass && hasMedium(m_lastMediumFlag, Medium.TWW)
				&& m_propDataTW.m_bCircType != CircType.BasicTWZ)
				m_bShowBypas = true;
			else
				m_bShowBypas = false;
			// Only Inliner and UseCircTWW_IL take the AS2 layout; every other circulation type
			// takes AS1.
			if (m_propDataTW.m_bCircType != CircType.Inliner && m_propDataTW.m_bCircType != CircType.UseCircTWW_IL)
				AS1();
			else
				AS2();
			return false;
		}
		private void AS1()
		{
			// Riser armatures point UNTEN unless the chosen part is the Entleerung valve, which
			// points OBEN; the TWZ rule below is the reverse, OBEN by default and UNTEN for its
			// Entleerung valve.
			Angle iwinkel_v2;
			if (m_propDataTW.m_StrandArmaTW != ImageSubType.TW_Ventil_Entleerung)
				iwinkel_v2 = Angle.UNTEN;
			else
				iwinkel_v2 = Angle.OBEN;
			Angle iwinkel_v3;
			if (m_propDataTW.m_StrandArmaTWW != ImageSubType.TWW_Ventil_Entleerung)
				iwinkel_v3 = Angle.UNTEN;
			else
				iwinkel_v3 = Angle.OBEN;
			Angle jwinkel_v2;
			if (m_propDataTW.m_StrandArmaTWZ != ImageSubType.TWZ_Ventil_Entleerung)
				jwinkel_v2 = Angle.OBEN;
			else
				jwinkel_v2 = Angle.UNTEN;
			// Minimum widths are recorded before the early return, so a width-only pass still
			// reports them.
			setQuderMinWidths(3, 3, 2);
			// In a width-only pass m_rc is not rebuilt and no parts are placed.
			if (m_bOnlyInitQuaderWidthMinWhileAssemble)
				return;
			m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
			// The floor line spans the full width along the bottom; the pipe lines sit above it at
			// PosY.posTop offsets 3, 2 and 1, and the riser armatures sit at offset 0.
			m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
			// TWK line at offset 3: a left edge interface and a T piece one step right of the
			// block's right column.
			Q_RasterObj_Base kroists_components = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 3, false, false);
			Q_RasterObj_Base abzweig = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 1, true, PosY.posTop, 3, false);
			// On the last block the TWK line is broken by an Unterbrechung armature at the centre,
			// between the left interface and the T piece.
			if (m_bLast)
			{
				Q_RasterObj_Base unterbrechung = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posTop, 3, true);
				m_rc.connect(kroists_components, unterbrechung, ImageSubType.TW_Rohr, Medium.TWK, 0);
				m_rc.connect(unterbrechung, abzweig, ImageSubType.TW_Rohr, Medium.TWK, 0);
			}
			else
			{
				m_rc.connect(kroists_components, abzweig, ImageSubType.TW_Rohr, Medium.TWK, 0);
			}
			// Right edge interface that carries TWK on past the T piece.
			Q_RasterObj_Base groists_components = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 3, false, false);
			m_rc.connect(abzweig, groists_components, ImageSubType.TW_Rohr, Medium.TWK, 0);
			// Riser armature under the TWK T piece, chosen by m_StrandArmaTW and turned by
			// iwinkel_v2.
			Q_RasterObj_Base strangwinkel_v2 = m_rc.setRaster_Armature(m_propDataTW.m_StrandArmaTW, Medium.TWK, 0, iwinkel_v2, PosX.posRight, 1, true, PosY.posTop, 0, true);
			m_rc.connect(abzweig, strangwinkel_v2, ImageSubType.TW_Rohr, Medium.TWK, 0);
			// Upward interface in the next row that links the riser to the following block.
			Q_RasterObj_Base wnextGroistanfang_components = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posNext, 1, true, false);
			m_rc.connect(strangwinkel_v2, wnextGroistanfang_components, ImageSubType.TW_Rohr, Medium.TWK, 0);

			// TWW line at offset 2, with its T piece in the centre column; the local variables are
			// reused for the new line.
			kroists_components = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 2, false, false);
			abzweig = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posCenter, 0, true, PosY.posTop, 2, false);
			if (m_bLast)
			{
				// Last block with bypass: no right edge interface is drawn. Instead two angles at
				// posRight 4 take TWW down from offset 2 to offset 1 and end in a ZirkBypass end
				// piece at posRight 3 on offset 1.
				if (m_bShowBypas)
				{
					m_rc.connect(kroists_components, abzweig, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					Q_RasterObj_Base winkel1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 4, true, PosY.posTop, 2, true, "roAng1");
					m_rc.connect(abzweig, winkel1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					Q_RasterObj_Base winkel2 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posTop, 1, true, "roAng2");
					m_rc.connect(winkel1, winkel2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					kroists_components = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_ZirkBypass, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posTop, 1, true);
					m_rc.connect(winkel2, kroists_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);
				}
				else
				{
					// Last block without bypass: an Unterbrechung at posLeft 1 splits the line
					// before the T piece, and the line still continues to the right edge.
					Q_RasterObj_Base unterbrechung = m_rc.setRaster_Armature(ImageSubType.TWW_Unterbrechung, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posTop, 2, true);
					m_rc.connect(kroists_components, unterbrechung, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					m_rc.connect(unterbrechung, abzweig, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					groists_components = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 2, false, false);
					m_rc.connect(abzweig, groists_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);
				}
			}
			else
			{
				m_rc.connect(kroists_components, abzweig, ImageSubType.TWW_Rohr, Medium.TWW, 0);
				groists_components = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 2, false, false);
				m_rc.connect(abzweig, groists_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);
			}
			// TWW riser armature under the centre T piece, turned by iwinkel_v3.
			kroists_components = m_rc.setRaster_Armature(m_propDataTW.m_StrandArmaTWW, Medium.TWW, 0, iwinkel_v3, PosX.posCenter, 0, true, PosY.posTop, 0, true);
			m_rc.connect(abzweig, kroists_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);
			wnextGroistanfang_components = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posNext, 1, true, false);
			m_rc.connect(kroists_components, wnextGroistanfang_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);

			// TWZ line at offset 1, with its T piece at posLeft 1.
			kroists_components = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 1, false, false);
			abzweig = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 1, true, PosY.posTop, 1, false);
			if (m_bLast)
			{
				// TWZ bypass: a StrangRegulationsVentil at posRight 2, then a ZirkBypass end at
				// posRight 3 on offset 1, which is the same column and offset as the TWW bypass
				// end.
				if (m_bShowBypas)
				{
					m_rc.connect(kroists_components, abzweig, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
					Q_RasterObj_Base winkel1 = m_rc.setRaster_Armature(ImageSubType.TWZ_StrangRegulationsVentil, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posTop, 1, true);
					m_rc.connect(abzweig, winkel1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
					Q_RasterObj_Base winkel2 = m_rc.setRaster_ArmatureEnd (ImageSubType.TWZ_ZirkBypass, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posTop, 1, true);
					m_rc.connect(winkel1, winkel2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
				}
				else
				{
					Q_RasterObj_Base unterbrechung = m_rc.setRaster_Armature(ImageSubType.TWZ_Unterbrechung, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posTop, 1, true);
					m_rc.connect(kroists_components, unterbrechung, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
					m_rc.connect(unterbrechung, abzweig, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
					groists_components = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 1, false, false);
					m_rc.connect(abzweig, groists_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
				}
			}
			else
			{
				m_rc.connect(kroists_components, abzweig, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
				groists_components = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 1, false, false);
				m_rc.connect(abzweig, groists_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
			}
			// On the last block with m_bLastStrandArm set, a StockwerksVentil or RegAutoVentil on
			// TWZ is replaced by a RegulationsVentil. The new value is written into the property
			// data object, so it stays in effect after this call.
			if (m_bLast && m_propDataTW.m_bLastStrandArm)
			{
				if (m_propDataTW.m_StrandArmaTWZ == ImageSubType.TWZ_StrangStockwerksVentil || m_propDataTW.m_StrandArmaTWZ == ImageSubType.TWZ_StrangRegAutoVentil)
					m_propDataTW.m_StrandArmaTWZ = ImageSubType.TWZ_StrangRegulationsVentil;
			}
			// TWZ riser armature under its T piece at posLeft 1, turned by jwinkel_v2.
			strangwinkel_v2 = m_rc.setRaster_Armature(m_propDataTW.m_StrandArmaTWZ, Medium.TWZ, 0, jwinkel_v2, PosX.posLeft, 1, true, PosY.posTop, 0, true);
			m_rc.connect(abzweig, strangwinkel_v2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
			wnextGroistanfang_components = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 1, true, PosY.posNext, 1, true, false);
			m_rc.connect(strangwinkel_v2, wnextGroistanfang_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
		}
		private void AS2()
		{
			Angle iwinkel_v2;
			if (m_propDataTW.m_StrandArmaTW != ImageSubType.TW_Ventil_Entleerung)
				iwinkel_v2 = Angle.UNTEN;
			else
				iwinkel_v2 = Angle.OBEN;
			Angle iwinkel_v3;
			if (m_propDataTW.m_StrandArmaTWW != ImageSubType.TWW_Ventil_Entleerung)
				iwinkel_v3 = Angle.UNTEN;
			else
				iwinkel_v3 = Angle.OBEN;
			Angle jwinkel_v2;
			if (m_propDataTW.m_StrandArmaTWZ != ImageSubType.TWZ_Ventil_Entleerung)
				jwinkel_v2 = Angle.OBEN;
			else
				jwinkel_v2 = Angle.UNTEN;
			setQuderMinWidths(3, 3, 2);
			if (m_bOnlyInitQuaderWidthMinWhileAssemble)
				return;
			m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
			// hoffset raises every PosY.posTop offset by one, which frees offset 0 for the inliner
			// parts. For example, TWK goes to 3+1=4, the riser armatures to 0+1=1, and the inliner
			// starts to -1+1=0.
			int hoffset = 1;
			Q_RasterObj_Base strangwinkel_v2, Kesselrp_components,Abzweig;
			Q_RasterObj_Base groists_components;
			Q_RasterObj_Base Gundertbrechung_components;
			Q_RasterObj_Base Greduzierung_components;
			Q_RasterObj_Base Gvorlauf_components;
			Q_RasterObj_Base wnextGroistanfang_components;
			Q_RasterObj_Base unterbrechung;
			Q_RasterObj_Base winkel1;
			Q_RasterObj_Base winkel2;
			Q_RasterObj_Base myZirkaRreduzierung_components;
			Q_RasterObj_Base myZirkUmwaelzpumpe;
			m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
			// TWK line at offset 4, with the same parts and connections as in AS1.
			Gvorlauf_components = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 3 + hoffset, false, false);
			Abzweig = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 1, true, PosY.posTop, 3 + hoffset, false);
			if (m_bLast)
			{
				Gundertbrechung_components = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posTop, 3 + hoffset, true);
				m_rc.connect(Gvorlauf_components, Gundertbrechung_components, ImageSubType.TW_Rohr, Medium.TWK, 0);
				m_rc.connect(Gundertbrechung_components, Abzweig, ImageSubType.TW_Rohr, Medium.TWK, 0);
			}
			else
			{
				m_rc.connect(Gvorlauf_components, Abzweig, ImageSubType.TW_Rohr, Medium.TWK, 0);
			}
			Greduzierung_components = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 3 + hoffset, false, false);
			m_rc.connect(Abzweig, Greduzierung_components, ImageSubType.TW_Rohr, Medium.TWK, 0);
			strangwinkel_v2 = m_rc.setRaster_Armature(m_propDataTW.m_StrandArmaTW, Medium.TWK, 0, iwinkel_v2, PosX.posRight, 1, true, PosY.posTop, 0 + hoffset, true);
			m_rc.connect(Abzweig, strangwinkel_v2, ImageSubType.TW_Rohr, Medium.TWK, 0);
			wnextGroistanfang_components = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posNext, 1, true, false);
			m_rc.connect(strangwinkel_v2, wnextGroistanfang_components, ImageSubType.TW_Rohr, Medium.TWK, 0);

			Gvorlauf_components = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 2 + hoffset, false, false);
			Abzweig = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posCenter, 0, true, PosY.posTop, 2 + hoffset, false);
			if (m_bLast)
			{
				if (m_bShowBypas)
				{
					m_rc.connect(Gvorlauf_components, Abzweig, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					// Here unterbrechung holds the first angle, winkel1 the second angle and
					// winkel2 the bypass end, which follow the same path as the AS1 bypass, one
					// row higher.
					unterbrechung = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 4, true, PosY.posTop, 2 + hoffset, true, "roAng1");
					m_rc.connect(Abzweig, unterbrechung, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					winkel1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posTop, 1 + hoffset, true, "roAng2");
					m_rc.connect(unterbrechung, winkel1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					winkel2 = m_rc.setRaster_ArmatureEnd (ImageSubType.TWW_ZirkBypass, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posTop, 1 + hoffset, true);
					m_rc.connect(winkel1, winkel2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
				}
				else
				{
					// winkel2 holds the Unterbrechung armature in this branch.
					winkel2 = m_rc.setRaster_Armature(ImageSubType.TWW_Unterbrechung, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posTop, 2 + hoffset, true);
					m_rc.connect(Gvorlauf_components, winkel2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					m_rc.connect(winkel2, Abzweig, ImageSubType.TWW_Rohr, Medium.TWW, 0);
					groists_components = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 2 + hoffset, false, false);
					m_rc.connect(Abzweig, groists_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);
				}
			}
			else
			{
				m_rc.connect(Gvorlauf_components, Abzweig, ImageSubType.TWW_Rohr, Medium.TWW, 0);
				groists_components = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 2 + hoffset, false, false);
				m_rc.connect(Abzweig, groists_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);
			}
			// TWW riser armature at offset 1, followed by a ZirkInlinerAnfang armature pointing
			// UNTEN at centre offset 0, which feeds the next-row interface.
			Gvorlauf_components = m_rc.setRaster_Armature(m_propDataTW.m_StrandArmaTWW, Medium.TWW, 0, iwinkel_v3, PosX.posCenter, 0, true, PosY.posTop, 0 + hoffset, true);
			m_rc.connect(Abzweig, Gvorlauf_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);
			myZirkaRreduzierung_components = m_rc.setRaster_Armature(ImageSubType.TWW_ZirkInlinerAnfang, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posTop,  -1 + hoffset, true);
			m_rc.connect(Gvorlauf_components, myZirkaRreduzierung_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);
			wnextGroistanfang_components = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posNext, 1, true, false);
			m_rc.connect(myZirkaRreduzierung_components, wnextGroistanfang_components, ImageSubType.TWW_Rohr, Medium.TWW, 0);

			Gvorlauf_components = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 1 + hoffset, false, false);
			Abzweig = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 1, true, PosY.posTop, 1 + hoffset, false);
			if (m_bLast)
			{
				if (m_bShowBypas)
				{
					m_rc.connect(Gvorlauf_components, Abzweig, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
					// Kesselrp_components holds the regulating valve, and
					// myZirkaRreduzierung_components is reused for the TWZ bypass end.
					Kesselrp_components = m_rc.setRaster_Armature(ImageSubType.TWZ_StrangRegulationsVentil, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posTop, 1 + hoffset, true);
					m_rc.connect(Abzweig, Kesselrp_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
					myZirkaRreduzierung_components = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_ZirkBypass, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posTop, 1 + hoffset, true);
					m_rc.connect(Kesselrp_components, myZirkaRreduzierung_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
				}
				else
				{
					winkel2 = m_rc.setRaster_Armature(ImageSubType.TWZ_Unterbrechung, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posTop, 1 + hoffset, true);
					m_rc.connect(Gvorlauf_components, winkel2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
					m_rc.connect(winkel2, Abzweig, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
					groists_components = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 1 + hoffset, false, false);
					m_rc.connect(Abzweig, groists_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
				}
			}
			else
			{
				m_rc.connect(Gvorlauf_components, Abzweig, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
				groists_components = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 1 + hoffset, false, false);
				m_rc.connect(Abzweig, groists_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
			}
			// The same TWZ armature replacement as in AS1, also written back into the property
			// data.
			if (m_bLast && m_propDataTW.m_bLastStrandArm)
			{
				if (m_propDataTW.m_StrandArmaTWZ == ImageSubType.TWZ_StrangStockwerksVentil || m_propDataTW.m_StrandArmaTWZ == ImageSubType.TWZ_StrangRegAutoVentil)
					m_propDataTW.m_StrandArmaTWZ = ImageSubType.TWZ_StrangRegulationsVentil;
			}
			// TWZ riser armature at posLeft 1, offset 1.
			Gundertbrechung_components = m_rc.setRaster_Armature(m_propDataTW.m_StrandArmaTWZ, Medium.TWZ, 0, jwinkel_v2, PosX.posLeft, 1, true, PosY.posTop, 0 + hoffset, true);
			m_rc.connect(Abzweig, Gundertbrechung_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
			 // An angle at posLeft 1, offset 0, turns the TWZ riser toward the centre. There an
			 // angle drawn with the ZirkInlinerAnfang image sits in the same cell as the TWW
			 // inliner start.
			 myZirkUmwaelzpumpe = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 1, true, PosY.posTop,  -1 + hoffset, true, "roAng1");
			m_rc.connect(Gundertbrechung_components, myZirkUmwaelzpumpe, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
			Q_RasterObj_Base winkel2Left = m_rc.setRaster_Angle(ImageSubType.TWZ_ZirkInlinerAnfang, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posTop, -1 + hoffset, true, "roAng2");
			m_rc.connect(myZirkUmwaelzpumpe, winkel2Left, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
			// TWZ next-row interface in the centre column, the same position as the TWW one.
			wnextGroistanfang_components = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posNext, 1, true, false);
			m_rc.connect(winkel2Left, wnextGroistanfang_components, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
		}
	}
}
