/*
 * Builds the raster layout of one HZ strand cuboid. SetPropData stores the wizard's HZ settings,
 * and Assemble turns m_Allocation into a row anchor and two row indexes for its single builder,
 * AS1. AS1 records minimum widths and stops there when m_bOnlyInitQuaderWidthMinWhileAssemble is
 * set. Otherwise it replaces m_rc, places the background and lays out two parallel lines, HZV at
 * posCenter and HZR at posRight. Each line is a vertical run through a cross, with horizontal ends
 * toward both outer limits.
 */
using System.Windows.Forms;

using System.Xml.Serialization;




namespace Talrovel.Schemagenerator
{
    class Quader_Strand_HZ : Quader_Strand
    {
        /// <summary>
        /// Only assigned by SetPropData; Assemble reads it once TestAssemble passes, so SetPropData
        /// has to run first.
        /// </summary>
        private DlgWizard_PropHZ_Data m_propDataHZ;

        public Quader_Strand_HZ(Quader_Base prevQuader, bool bLast, bool bIsRoof,
                                int nMediumFlag, int nMaxObjectsLeft, int nMaxObjectsRight, 
                                int nMediumFlagLeft, int nMediumFlagRight, int nCommonFlag)
            : base(prevQuader, bLast, bIsRoof, nMediumFlag, nMaxObjectsLeft, nMaxObjectsRight, 
                    nMediumFlagLeft, nMediumFlagRight, nCommonFlag)
        { }

        /// <summary>
        /// A settings object of any other derived type throws InvalidCastException at this cast.
        /// </summary>
        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            this.m_propDataHZ = (DlgWizard_PropHZ_Data)data;
        }

        /// <summary>
        /// Returns false without building when TestAssemble fails or the allocation is neither
        /// allocTop nor allocBottom. Otherwise it returns true, including when AS1 only recorded
        /// widths.
        /// </summary>
        public override bool Assemble()
        {
            if (!TestAssemble())
                return false;

            switch (m_propDataHZ.m_Allocation)
            {
                // allocBottom puts the HZV cross at posBottom row 1 and the HZR cross at row 0.
                // allocTop uses posTop rows 1 and 2, so the two crosses sit on different rows in
                // both cases.
                case Allocation.allocBottom:
                    this.AS1(PosY.posBottom, 1, 0);
                    return true;

                case Allocation.allocTop:
                    this.AS1(PosY.posTop, 1, 2);
                    return true;

                default:
                    return false;
            }
        }


        /// <summary>
        /// indexVL and indexRL are the cross rows of the HZV and HZR lines, both counted from
        /// varPosY. The two lines are built by the same sequence and differ only in column, medium
        /// and part types.
        /// </summary>
        private void AS1(PosY varPosY, int indexVL, int indexRL)
        {
            this.setQuderMinWidths(3, 3, 2);

            if (this.m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            //Heizung Vorlaufleitung
            Q_RasterObj_Base rVLInterface1, rVLKreuz1, rVLInterface2, rVLInterface3, rVLInterface4,
                             rVLTeilprojektL, rVLTeilprojektR;

            // Vertical HZV run: an interface at posPrev row 1, the cross, then an interface at
            // posTop row 0. rVLInterface2 is reused for the right side end once this connection
            // exists.
            rVLInterface1 = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posPrev, 1, true, false);
            rVLKreuz1 = m_rc.setRaster_Cross(ImageSubType.VL_Kreuzstueck, Medium.HZV, 0, Angle.OBEN, PosX.posCenter, 0, true, varPosY, indexVL, true);
            m_rc.connect(rVLInterface1, rVLKreuz1, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);

            rVLInterface2 = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posTop, 0, true, false);
            m_rc.connect(rVLKreuz1, rVLInterface2, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);

            // Without m_bOnlyConnection, the cross continues into plain interfaces at posRightMax
            // and posLeftMax. With it, VL_Teilprojekt end pieces are placed on both sides, since
            // the object counts are not checked here.
            if (!m_propDataHZ.m_bOnlyConnection)
            {
                rVLInterface2 = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, Angle.RECHTS, PosX.posRightMax, 0, true, varPosY, indexVL, true, false);
                m_rc.connect(rVLKreuz1, rVLInterface2, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);

                rVLInterface3 = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0, Angle.LINKS, PosX.posLeftMax, 0, true, varPosY, indexVL, true, false);
                m_rc.connect(rVLKreuz1, rVLInterface3, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);
            }
            else
            {
                rVLTeilprojektL = m_rc.setRaster_ArmatureEnd(ImageSubType.VL_Teilprojekt, Medium.HZV, 0, Angle.LINKS, PosX.posRightMax, 0, true, varPosY, indexVL, true);
                m_rc.connect(rVLKreuz1, rVLTeilprojektL, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0); 
                
                rVLTeilprojektR = m_rc.setRaster_ArmatureEnd(ImageSubType.VL_Teilprojekt, Medium.HZV, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, varPosY, indexVL, true);
                m_rc.connect(rVLKreuz1, rVLTeilprojektR, ImageSubType.VL_Rohr_Verbraucherkreis, Medium.HZV, 0);            
            }

            //Heizung Rücklaufleitung
            Q_RasterObj_Base rRLInterface1, rRLKreuz1, rRLInterface2, rRLInterface3, rRLInterface4,
                 rRLTeilprojektL, rRLTeilprojektR;

            // Repeats the HZV steps at posRight with column argument 1 and row indexRL. Its side
            // ends use the same outer limits and column argument 0 as the HZV ends.
            rRLInterface1 = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posPrev, 1, true, false);
            rRLKreuz1 = m_rc.setRaster_Cross(ImageSubType.RL_Kreuzstueck, Medium.HZR, 0, Angle.OBEN, PosX.posRight, 1, true, varPosY, indexRL, true);
            m_rc.connect(rRLInterface1, rRLKreuz1, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);

            rRLInterface2 = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posTop, 0, true, false);
            m_rc.connect(rRLKreuz1, rRLInterface2, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);

            if (!m_propDataHZ.m_bOnlyConnection)
            {
                rRLInterface2 = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, Angle.RECHTS, PosX.posRightMax, 0, true, varPosY, indexRL, true, false);
                m_rc.connect(rRLKreuz1, rRLInterface2, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);

                rRLInterface3 = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0, Angle.LINKS, PosX.posLeftMax, 0, true, varPosY, indexRL, true, false);
                m_rc.connect(rRLKreuz1, rRLInterface3, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);
            }
            else
            {
                rRLTeilprojektL = m_rc.setRaster_ArmatureEnd(ImageSubType.RL_Teilprojekt, Medium.HZR, 0, Angle.LINKS, PosX.posRightMax, 0, true, varPosY, indexRL, true);
                m_rc.connect(rRLKreuz1, rRLTeilprojektL, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);

                rRLTeilprojektR = m_rc.setRaster_ArmatureEnd(ImageSubType.RL_Teilprojekt, Medium.HZR, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, varPosY, indexRL, true);
                m_rc.connect(rRLKreuz1, rRLTeilprojektR, ImageSubType.RL_Rohr_Verbraucherkreis, Medium.HZR, 0);            
            }
        }
    }
}
