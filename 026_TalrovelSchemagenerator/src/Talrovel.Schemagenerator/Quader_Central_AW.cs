/*
 * Builds the raster drawing for a central AWS block: a root connection at the left edge, a Schacht
 * armature, and pipe up to a right edge interface. Assemble picks the vertical shift from
 * m_Allocation, offset 0 for top and 1 for bottom, and picks the route from m_bGroundConnection.
 * With a ground connection the route is a straight underground run on posPrev rows; without one it
 * is a run with a transition and two angles. Any other allocation value returns false and builds
 * nothing. SetPropData has to run before Assemble.
 */
namespace Talrovel.Schemagenerator
{
	class Quader_Central_AW:Quader_Central
	{
		DlgWizard_PropAW_Data m_propDataAW;

		public Quader_Central_AW(Quader_Base prevQuader, bool bLast)
			: base(prevQuader, bLast)
		{ }
		public override void SetPropData(DlgWizard_Prop_Data_Base data)
		{
			// The cast throws InvalidCastException for any other data type; a null fails later, in
			// Assemble.
			m_propDataAW = (DlgWizard_PropAW_Data)data;
		}
		public override bool Assemble()
		{
			if (!TestAssemble())
				return false;
			// For example, allocBottom with m_bGroundConnection set calls AS2(1), which places the
			// run at posPrev offset 3+1=4.
			switch (m_propDataAW.m_Allocation)
			{
				case Allocation.allocTop:
					if (m_propDataAW.m_bGroundConnection)
						AS2(0);
					else
						AS1(0);
					return true;
				case Allocation.allocBottom:
					if (m_propDataAW.m_bGroundConnection)
						AS2(1);
					else
						AS1(1);
					return true;
				default:
					return false;
			}
		}
		private void AS1(int nMoveDown)
		{
			// Minimum widths are recorded before the early return, so a width-only pass reports
			// them without building m_rc.
			setQuderMinWidths(5, 5, 2);
			if (m_bOnlyInitQuaderWidthMinWhileAssemble)
				return;
			m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
			m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
			// The run starts at offset 5+nMoveDown: root, then Schacht at posLeft 2, joined by
			// AW_Rohrerdverlegt pipe.
			Q_RasterObj_Base foecomplist = m_rc.setRaster_Root(ImageSubType.AW_AnbindungKanal, Medium.AWS, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 5+nMoveDown, true);
			Q_RasterObj_Base schacht = m_rc.setRaster_Armature(ImageSubType.AW_Schacht, Medium.AWS, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posTop, 5+nMoveDown, true);
			m_rc.connect(foecomplist, schacht, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0);
			// Past the centre transition piece the pipe type changes from AW_Rohrerdverlegt to
			// AW_Rohr.
			Q_RasterObj_Base warmtztverb = m_rc.setRaster_Armature(ImageSubType.AW_Uebergang_innen_aussen, Medium.AWS, 0, Angle.LINKS, PosX.posCenter, 0, true, PosY.posTop, 5+nMoveDown, true);
			m_rc.connect(schacht, warmtztverb, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0);
			// Two angles at posRight 4 take the run from offset 5+nMoveDown to 3+nMoveDown, where
			// it ends at the right edge interface.
			Q_RasterObj_Base anbindungkanal1 = m_rc.setRaster_Angle(ImageSubType.AW_Winkel2x45, Medium.AWS, 0, Angle.RECHTS, PosX.posRight, 4, true, PosY.posTop, 5+nMoveDown, true, "roAng1");
			m_rc.connect(warmtztverb, anbindungkanal1, ImageSubType.AW_Rohr, Medium.AWS, 0);
			Q_RasterObj_Base anbindungkanal2 = m_rc.setRaster_Angle(ImageSubType.AW_Winkel2x45, Medium.AWS, 0, Angle.LINKS, PosX.posRight, 4, true, PosY.posTop, 3+nMoveDown, true, "roAng2");
			m_rc.connect(anbindungkanal1, anbindungkanal2, ImageSubType.AW_Rohr, Medium.AWS, 0);
			Q_RasterObj_Base posBase = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 3+nMoveDown, true, false);
			m_rc.connect(anbindungkanal2, posBase, ImageSubType.AW_Rohr, Medium.AWS, 0);
		}

		private void AS2(int nMoveDown)
		{
			setQuderMinWidths(5, 5, 2);
			if (m_bOnlyInitQuaderWidthMinWhileAssemble)
				return;
			m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
			m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
			// These parts use PosY.posPrev instead of posTop, and everything stays on offset
			// 3+nMoveDown with AW_Rohrerdverlegt pipe up to the right edge interface.
			Q_RasterObj_Base foecomplist = m_rc.setRaster_Root(ImageSubType.AW_AnbindungKanal, Medium.AWS, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posPrev, 3 + nMoveDown, true);
			Q_RasterObj_Base schacht = m_rc.setRaster_Armature(ImageSubType.AW_Schacht, Medium.AWS, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posPrev, 3 + nMoveDown, true);
			m_rc.connect(foecomplist, schacht, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0);
			Q_RasterObj_Base anbindungkanal2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posPrev, 3 + nMoveDown, true, false);
			m_rc.connect(schacht, anbindungkanal2, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0);
		}
	}
}
