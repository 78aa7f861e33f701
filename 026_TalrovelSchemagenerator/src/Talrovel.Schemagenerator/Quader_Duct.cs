/*
 * Builds the raster for duct quaders. Quader_Duct reports type '-', and each subclass draws only
 * straight runs, each between an interface at the left edge and one at the right edge. Each
 * Assemble checks TestAssemble and chooses a layout from m_Allocation in its property data. The
 * layout method records minimum widths (3, 3, 2) before building, so a width-only pass stops after
 * that step. The HZ and NG rows match those at which Quader_Central_HZ and Quader_Central_NG end
 * their chains. SetPropData must precede Assemble in every subclass.
 */
namespace Talrovel.Schemagenerator
{
    /// <summary>
    /// Basisklasse der Vertriebslinien
    /// </summary>
    internal class Quader_Duct : Quader_Base
    {
        public Quader_Duct(Quader_Base prevQuader, bool bLast)
            : base(prevQuader, bLast)
        { }

        /// <summary>
        /// Every subclass shown reports '-', since none of them overrides getType.
        /// </summary>
        public override char getType()
        {
            return '-';
        }
    }

    internal class Quader_Duct_AW : Quader_Duct
    {
        /// <summary>
        /// Read by Assemble for both the allocation and the ground-connection choice; must be set
        /// by SetPropData first.
        /// </summary>
        private DlgWizard_PropAW_Data m_propDataAW;

        public Quader_Duct_AW(Quader_Base prevQuader, bool bLast)
            : base(prevQuader, bLast)
        { }

        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            m_propDataAW = (DlgWizard_PropAW_Data)data;
        }

        /// <summary>
        /// The allocation fixes the row shift: allocTop gives nMoveDown 0 and allocBottom gives 1,
        /// while m_bGroundConnection picks AS2 over AS1. Any other allocation returns false without
        /// building.
        /// </summary>
        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }

            switch (m_propDataAW.m_Allocation)
            {
                case Allocation.allocTop:
                    if (m_propDataAW.m_bGroundConnection)
                        AS2(0);
                    else AS1(0);
                    return true;
                case Allocation.allocBottom:
                    if (m_propDataAW.m_bGroundConnection)
                        AS2(1);
                    else AS1(1);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// One AW_Rohr run on top row 3 + nMoveDown (for example, row 4 for allocBottom) from the
        /// left-edge interface to the right-edge one.
        /// </summary>
        private void AS1(int nMoveDown)
        {
            setQuderMinWidths(3, 3, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            Q_RasterObj_Base next2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 3 + nMoveDown, true, false);
            Q_RasterObj_Base next = m_rc.setRaster_Interface (ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 3 + nMoveDown, true, false); m_rc.connect(next2, next, ImageSubType.AW_Rohr, Medium.AWS, 0);
        }

        /// <summary>
        /// Same as AS1 except for the AW_Rohrerdverlegt image and PosY.posPrev in place of
        /// PosY.posTop for both interfaces.
        /// </summary>
        private void AS2(int nMoveDown)
        {
            setQuderMinWidths(3, 3, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            Q_RasterObj_Base next2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posPrev, 3 + nMoveDown, true, false);
            Q_RasterObj_Base next = m_rc.setRaster_Interface(ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posPrev, 3 + nMoveDown, true, false); m_rc.connect(next2, next, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0);
        }
    }

    internal class Quader_Duct_HZ : Quader_Duct
    {
        private DlgWizard_PropHZ_Data m_propDataHZ;

        public Quader_Duct_HZ(Quader_Base prevQuader, bool bLast)
            : base(prevQuader, bLast)
        { }

        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // Explicit cast: any other data subclass throws InvalidCastException.
            m_propDataHZ = (DlgWizard_PropHZ_Data)data;
        }

        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }

            switch (m_propDataHZ.m_Allocation)
            {
                case Allocation.allocBottom:
                    AS1();
                    return true;
                case Allocation.allocTop:
                    AS1();
                    return false;
            }
            return false;
        }

        private void AS1()
        {
            // Recorded before the early return so a width-only pass still supplies them.
            setQuderMinWidths(3, 3, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            // Uses G_Rohdecke, the same background as Quader_Central_HZ, where the AW and NG ducts
            // use G_Rohdecke_Linie.
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            // Two independent runs: HZV on top row 2 and HZR on top row 3, the rows at which
            // Quader_Central_HZ ends its two chains. next and next2 are simply reused for the
            // second pair.
            Q_RasterObj_Base next2 = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 2, true, false);
            Q_RasterObj_Base next  = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 2, true, false); m_rc.connect(next2, next, ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0);
                         next2 = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 3, true, false);
                         next  = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 3, true, false); m_rc.connect(next2, next, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0);
        }
    }

    internal class Quader_Duct_NG : Quader_Duct
    {
        private DlgWizard_PropNG_Data m_propDataNG;

        public Quader_Duct_NG(Quader_Base prevQuader, bool bLast)
            : base(prevQuader, bLast)
        { }

        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            m_propDataNG = (DlgWizard_PropNG_Data)data;
        }

        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }

            // Both allocations build the same layout through AS1; any other value returns false.
            switch (m_propDataNG.m_Allocation)
            {
                case Allocation.allocBottom:
                    AS1();
                    return true;
                case Allocation.allocTop:
                    AS1();
                    return true;
            }
            return false;
        }

        private void AS1()
        {
            setQuderMinWidths(3, 3, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            // Both interfaces face LINKS on top row 1, as the NG interface of Quader_Central_NG
            // does.
            Q_RasterObj_Base next2 = m_rc.setRaster_Interface(ImageSubType.NG_Rohr, Medium.NGG, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 1, true, false);
            Q_RasterObj_Base next = m_rc.setRaster_Interface(ImageSubType.NG_Rohr, Medium.NGG, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 1, true, false); m_rc.connect(next2, next, ImageSubType.NG_Rohr, Medium.NGG, 0);
        }
    }
}
