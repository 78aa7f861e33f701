/*
 * Builds the raster for one duct segment that carries three drinking-water pipe runs (TWK, TWW and
 * TWZ) across the full width over a floor line. Assemble chooses between two layouts using the
 * property data stored by SetPropData, so SetPropData has to run first. Both layouts first
 * register minimum widths (3, 3, 2) and stop there when only widths are being collected. Otherwise
 * they create a fresh raster container and add each run as a left and a right interface joined by
 * a pipe.
 */
namespace Talrovel.Schemagenerator
{
    class Quader_Duct_TW : Quader_Duct
    {
        /// <summary>
        /// Property set from the properties dialog, stored by SetPropData and read by Assemble to
        /// pick the layout.
        /// </summary>
        private DlgWizard_PropTW_Data m_propDataTW;

        public Quader_Duct_TW(Quader_Base prevQuader, bool bLast)
            :
            base(prevQuader, bLast)
        { }

        // Alle Properties (die im Properties-Dialog eingestellt werden) muessen in SetPropData spezifiziert werden.
        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // A direct cast, so passing any other property-data type throws InvalidCastException
            // instead of leaving the field null.
            m_propDataTW = (DlgWizard_PropTW_Data)data;
        }

        public override bool Assemble()
        {
            // When the base check fails, nothing is laid out and the caller receives false.
            if (!this.TestAssemble())
                return false;

            // Inliner and UseCircTWW_IL get AS2, which sits each run one step lower; every other
            // circulation type gets the plain layout.
            if (m_propDataTW.m_bCircType != CircType.Inliner && m_propDataTW.m_bCircType != CircType.UseCircTWW_IL)
                AS1();
            else
                AS2();
            return true;
        }

        /// <summary>
        /// drei senkrechte Rohre
        /// </summary>
        private void AS1()
        {
            // Widths are recorded before the early return, so a width-only pass still reports this
            // segment's minimum size.
            this.setQuderMinWidths(3, 3, 2);
            // During a width-only pass no raster container is created and Assemble still returns
            // true.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            //Create a RasterContainer with this's size!
            m_rc =
                new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            //Add background elements
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            Q_RasterObj_Base p;
            Q_RasterObj_Base c;
            // Each run is an interface at the far left and one at the far right on the same row,
            // joined by connect; the value beside PosY.posTop is 3 for TWK, 2 for TWW and 1 for
            // TWZ.
            p = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 3, false, false);
            c = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 3, false, false);
            m_rc.connect(p, c, ImageSubType.TW_Rohr, Medium.TWK, 0);

            p = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 2, false, false);
            c = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 2, false, false);
            m_rc.connect(p, c, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            p = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 1, false, false);
            c = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 1, false, false);
            m_rc.connect(p, c, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
        }

        /// <summary>
        /// drei senkrechte Rohre + 1 Empty
        /// </summary>
        private void AS2()
        {
            this.setQuderMinWidths(3, 3, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            //Create a RasterContainer with this's size!
            m_rc =
                new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            //Add background elements
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            Q_RasterObj_Base p;
            Q_RasterObj_Base c;
            // m shifts every row by one, so TWK, TWW and TWZ get 4, 3 and 2 instead of 3, 2 and 1;
            // their order and spacing stay the same.
            int m = 1;
            p = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 3 + m, false, false);
            c = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 3 + m, false, false);
            m_rc.connect(p, c, ImageSubType.TW_Rohr, Medium.TWK, 0);

            p = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 2 + m, false, false);
            c = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 2 + m, false, false);
            m_rc.connect(p, c, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            p = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, PosY.posTop, 1 + m, false, false);
            c = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 1 + m, false, false);
            m_rc.connect(p, c, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
        }
    } //class Quader_Duct_TW
} //namespace Talrovel.Schemagenerator
