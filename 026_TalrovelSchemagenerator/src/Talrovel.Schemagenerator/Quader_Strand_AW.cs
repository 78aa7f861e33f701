/*
 * Builds the raster layout of one AW strand cuboid. SetPropData stores the wizard's AW settings,
 * and Assemble picks one of five private builders from the roof flag, m_Allocation,
 * m_bUseDoubleBranch and m_bLast. Each builder first calls setQuderMinWidths and stops there when
 * m_bOnlyInitQuaderWidthMinWhileAssemble is set. Otherwise it replaces m_rc with a new
 * Q_RasterContainer, draws the background line, then places parts and connects them in order, each
 * connect using objects returned by earlier placements. The allocation becomes a row shift
 * nMoveDown, 0 for allocTop and 1 for allocBottom, that moves most placements by one row.
 */
using System.Windows.Forms;

using System.Xml.Serialization;



namespace Talrovel.Schemagenerator
{
    /// <summary>
    /// Strand cuboid whose layout comes from a DlgWizard_PropAW_Data set through SetPropData. The
    /// other state it reads is inherited and not declared here: m_bIsRoof, m_bLast,
    /// m_nMaxObjectsLeft/Right, m_nQuaderHeight, the widths and m_rc.
    /// </summary>
    class Quader_Strand_AW : Quader_Strand
    {
        /// <summary>
        /// Only assigned in SetPropData and read by Assemble and by AS1, AS2, AS1D and AS2D, so
        /// SetPropData has to run before Assemble builds anything.
        /// </summary>
        private DlgWizard_PropAW_Data m_propDataAW;

        /// <summary>
        /// Passes every argument unchanged to Quader_Strand. The AW settings are not taken here;
        /// they arrive later through SetPropData.
        /// </summary>
        public Quader_Strand_AW(Quader_Base prevQuader, bool bLast, bool bIsRoof,
                                int MediumFlag, int nMaxObjectsLeft, int nMaxObjectsRight, 
                                int nMediumFlagLeft, int nMediumFlagRight, int nCommonFlag) 
            : base(prevQuader, bLast, bIsRoof, MediumFlag, nMaxObjectsLeft, nMaxObjectsRight, nMediumFlagLeft, nMediumFlagRight, nCommonFlag)
        { }

        /// <summary>
        /// The cast requires an AW settings object: any other type derived from
        /// DlgWizard_Prop_Data_Base throws InvalidCastException here, while null passes the cast
        /// and is stored as is.
        /// </summary>
        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            this.m_propDataAW = (DlgWizard_PropAW_Data)data;
        }

        /// <summary>
        /// Returns false without building when TestAssemble fails or m_Allocation is neither
        /// allocTop nor allocBottom; otherwise exactly one builder runs and true is returned.
        /// Builders return nothing, so true is also returned when a builder only recorded minimum
        /// widths.
        /// </summary>
        public override bool Assemble()
        {
            if (!TestAssemble())
                return false;

            // Roof cuboids use only AS3 and ignore m_bLast. m_bUseDoubleBranch is still passed on
            // because it changes the row of AS3's entry interface.
            if (this.m_bIsRoof)
            {
                switch(m_propDataAW.m_Allocation)
                {
                    // In both the roof and the floor switch, allocTop maps to nMoveDown 0 and
                    // allocBottom to nMoveDown 1.
                    case Allocation.allocTop:
                        this.AS3(0, m_propDataAW.m_bUseDoubleBranch);
                        return true;

                    case Allocation.allocBottom:
                        this.AS3(1, m_propDataAW.m_bUseDoubleBranch);
                        return true;
                    
                    default:
                        return false;
                }
            }
            else
            {
                // Floor cuboids choose by two flags: a single branch uses AS1/AS2 and a double
                // branch uses AS1D/AS2D, with the "2" variant taken when m_bLast is set. Example:
                // allocBottom, double branch and not last gives AS1D(1).
                switch (m_propDataAW.m_Allocation)
                {
                    case Allocation.allocTop:
                        if (!m_propDataAW.m_bUseDoubleBranch)
                        {
                            if (this.m_bLast)
                                this.AS2(0);
                            else
                                this.AS1(0);
                        }
                        else
                        {
                            if (this.m_bLast)
                                this.AS2D(0);
                            else
                                this.AS1D(0);
                        }

                        return true;

                    case Allocation.allocBottom:
                        if (!m_propDataAW.m_bUseDoubleBranch)
                        {
                            if (this.m_bLast)
                                this.AS2(1);
                            else
                                this.AS1(1);
                        }
                        else
                        {
                            if (this.m_bLast)
                                this.AS2D(1);
                            else
                                this.AS1D(1);
                        }

                        return true;

                    default:
                          return false;
                }
            }
        }


        /// <summary>
        /// Single-branch layout. A vertical AWS line runs from an entry at posPrev through an upper
        /// T, the branch T and rRing1 to an exit at posTop. A second path leaves the upper T
        /// through two angles at posRight and ends on the anchor row. Both sides then continue
        /// horizontally from rFlO_R on the right and from the branch T on the left.
        /// </summary>
        private void AS1(int nMoveDown)
        {
            // Row anchor for the branch T, the right angle and every side end. With nMoveDown 1
            // these rows are counted from posPrev; with 0 they are counted from posBottom.
            PosY _AbzweigPosY;
            
            if (nMoveDown == 1)
                _AbzweigPosY = PosY.posPrev;
            else
                _AbzweigPosY = PosY.posBottom;

            // Called before the early return, so the minimum widths are recorded whether or not
            // the flag below is set.
            this.setQuderMinWidths(3, 3, 2);
            
            // With this flag set, only the widths above are recorded: m_rc is not replaced and
            // nothing is placed.
            if (this.m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            // A new container replaces m_rc, so objects placed by an earlier Assemble call are not
            // part of this raster.
            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);
            
            // The background line is the first object placed, across the full width at posBottom
            // row 0.
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            
            this.HelpString = "AS1";
            
            //Lueftung
            Q_RasterObj_Base rInterfaceFL1, rLuefAbzweig, rFlO_L, rLuef2, rLuefAnschluss, rRing2, rFlO_R, rRing1,
                             rMANL, rMANR, rEntlSchw, rSIP;
            
            // m_bPipeCoupling chooses the part placed as rRing1 after the branch T: AW_Kupplung
            // when set, otherwise an AW_RohrFL segment.
            ImageSubType imstypDruckAusgleich;

            if (m_propDataAW.m_bPipeCoupling)
                imstypDruckAusgleich = ImageSubType.AW_Kupplung;
            else
                imstypDruckAusgleich = ImageSubType.AW_RohrFL;

            ImageSubType imstypLuefAbzw;

            // Only branch885 gets AW_Abzweig; every other Branch value falls through to
            // AW_Abzweig45.
            if (m_propDataAW.m_Branch == Branch.branch885)
                imstypLuefAbzw = ImageSubType.AW_Abzweig;
            else
                imstypLuefAbzw = ImageSubType.AW_Abzweig45;
            
            // Entry at posPrev row 3 + nMoveDown, which is row 3 for allocTop and row 4 for
            // allocBottom. The variable is reused for the exit at posTop once this entry has been
            // connected.
            rInterfaceFL1 = m_rc.setRaster_Interface(ImageSubType.AW_RohrFL, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posPrev, 3 + nMoveDown, true, true);
            // The branch T is placed before the upper parts so they can connect into it. It sits
            // on the anchor row itself, row nMoveDown.
            rLuefAbzweig = m_rc.setRaster_T(imstypLuefAbzw, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 2, true, _AbzweigPosY, nMoveDown, true);

            // With m_bFireProtection the upper T moves to row 2 + nMoveDown instead of 1 +
            // nMoveDown. This frees row 1 + nMoveDown for the AW_Brandschutzmanschette that sits
            // between the upper T and the branch T.
            if (m_propDataAW.m_bFireProtection)
            {
                rFlO_L = m_rc.setRaster_T(ImageSubType.AW_Abzweig, Medium.AWS, 0, Angle.OBEN, PosX.posCenter, 2, true, PosY.posPrev, 2 + nMoveDown, true);
                m_rc.connect(rInterfaceFL1, rFlO_L, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                rLuef2 = m_rc.setRaster_Armature(ImageSubType.AW_Brandschutzmanschette,
                    Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 2, true, PosY.posPrev, 1 + nMoveDown, true);
                m_rc.connect(rFlO_L, rLuef2, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                m_rc.connect(rLuef2, rLuefAbzweig, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }
            else
            {
                rFlO_L = m_rc.setRaster_T(ImageSubType.AW_Abzweig, Medium.AWS, 0, Angle.OBEN, PosX.posCenter, 2, true, PosY.posPrev, 1 + nMoveDown, true);
                m_rc.connect(rInterfaceFL1, rFlO_L, ImageSubType.AW_RohrFL, Medium.AWS, 0);
                m_rc.connect(rFlO_L, rLuefAbzweig, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }

            // rRing1 is counted from posBottom with row 1 - nMoveDown: row 1 for allocTop and row
            // 0 for allocBottom.
            rRing1 = m_rc.setRaster_Armature(imstypDruckAusgleich, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 2, true, PosY.posBottom, 1 - nMoveDown, true);
            m_rc.connect(rLuefAbzweig, rRing1, ImageSubType.AW_RohrFL, Medium.AWS, 0);

            // Exit at posTop row 2 + nMoveDown. Its last argument is false, where the entry passed
            // true.
            rInterfaceFL1 = m_rc.setRaster_Interface(ImageSubType.AW_RohrFL, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posTop, 2 + nMoveDown, true, false);
            m_rc.connect(rRing1, rInterfaceFL1, ImageSubType.AW_RohrFL, Medium.AWS, 0);


            // rLuef2 and rFlO_L take on a second role here: the right path starts at the upper T
            // rFlO_L, and rLuef2 is overwritten with the upper angle. rFlO_R is the lower angle on
            // the anchor row.
            rFlO_R = m_rc.setRaster_Angle(ImageSubType.AW_Winkel2x45, Medium.AWS, 0, Angle.LINKS, PosX.posRight, 1, true, _AbzweigPosY, nMoveDown, true, "roAng2");
            // As on the center column, fire protection lifts the upper angle to row 2 + nMoveDown.
            // An AW_Brandschutzmanschette then fills row 1 + nMoveDown at posRight.
            if (m_propDataAW.m_bFireProtection)
            {
                rLuef2 = m_rc.setRaster_Angle(ImageSubType.AW_Winkel2x45, Medium.AWS, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posPrev, 2 + nMoveDown, true, "roAng1");
                m_rc.connect(rFlO_L, rLuef2, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                rLuefAnschluss = m_rc.setRaster_Armature(ImageSubType.AW_Brandschutzmanschette, Medium.AWS, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posPrev, 1 + nMoveDown, true);
                m_rc.connect(rLuef2, rLuefAnschluss, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                m_rc.connect(rLuefAnschluss, rFlO_R, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }
            else
            {
                rLuef2 = m_rc.setRaster_Angle(ImageSubType.AW_Winkel2x45, Medium.AWS, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posPrev, 1 + nMoveDown, true, "roAng1");
                m_rc.connect(rFlO_L, rLuef2, ImageSubType.AW_RohrFL, Medium.AWS, 0);
                m_rc.connect(rLuef2, rFlO_R, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }

            // Without m_bOnlyConnection, both sides continue as AW_Rohr interfaces at posRightMax
            // and posLeftMax. With it, an AW_Anschlussteil end piece is placed on a side only if
            // that side allows more than one object; otherwise that side gets nothing.
            if (!m_propDataAW.m_bOnlyConnection)
            {
                rRing2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0, true, _AbzweigPosY, nMoveDown, true, false);
                m_rc.connect(rFlO_R, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);

                rRing2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, _AbzweigPosY, nMoveDown, true, false);
                m_rc.connect(rLuefAbzweig, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);
            }
            else
            {
                // Example: with m_nMaxObjectsRight 1 and m_nMaxObjectsLeft 3, only the left end
                // piece is placed.
                if (m_nMaxObjectsRight > 1)
                {
                    rRing2 = m_rc.setRaster_ArmatureEnd(ImageSubType.AW_Anschlussteil, Medium.AWS, 0, Angle.LINKS,
                                PosX.posRightMax, 0, true, _AbzweigPosY, nMoveDown + 0, true);
                    m_rc.connect(rFlO_R, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);
                }
           
                if (m_nMaxObjectsLeft > 1)
                {
                    rRing2 = m_rc.setRaster_ArmatureEnd(ImageSubType.AW_Anschlussteil, Medium.AWS, 0, Angle.RECHTS, 
                                PosX.posLeftMax, 0, true, _AbzweigPosY, nMoveDown + 0, true);
                    m_rc.connect(rLuefAbzweig, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);
                }
            }
        }

        /// <summary>
        /// Single-branch layout for the last cuboid, in the same order as AS1. The branch part is
        /// an AW_Anbindung...Lueftung2 type, and the section from the branch down to the exit uses
        /// L_ parts in Medium.AWL.
        /// </summary>
        private void AS2(int nMoveDown)
        {
            PosY _AbzweigPosY;
            
            if (nMoveDown == 1)
                _AbzweigPosY = PosY.posPrev;
            else
                _AbzweigPosY = PosY.posBottom;

            this.setQuderMinWidths(3, 3, 2);
            
            if (this.m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);
            
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            
            this.HelpString = "AS2";
            
            //Lueftung
            Q_RasterObj_Base rInterfaceFL1, rLuefAbzweig, rFlO_L, rLuef2, rLuefAnschluss, rRing2, rFlO_R, rRing1,
                             rMANL, rMANR, rEntlSchw, rSIP;
            
            // m_bPipeCoupling picks L_Kupplung or L_Rohr for rRing1. As in AS1, only branch885
            // gets AW_Anbindung90Lueftung2; any other value gets AW_AnbindungLueftung2.
            ImageSubType imstypDruckAusgleich, imstypLuefAbzw;

            if (m_propDataAW.m_bPipeCoupling)
                imstypDruckAusgleich = ImageSubType.L_Kupplung;
            else
                imstypDruckAusgleich = ImageSubType.L_Rohr;

            if (m_propDataAW.m_Branch == Branch.branch885)
                imstypLuefAbzw = ImageSubType.AW_Anbindung90Lueftung2;
            else
                imstypLuefAbzw = ImageSubType.AW_AnbindungLueftung2;
            
            rInterfaceFL1 = m_rc.setRaster_Interface(ImageSubType.AW_RohrFL, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posPrev, 3 + nMoveDown, true, true);
            
            // With more than one allowed object on the left, the branch and the upper section stay
            // in Medium.AWS as in AS1. With 0 or 1, the branch is placed in Medium.AWL and the
            // upper T uses the branch type too. With fire protection, the collar and its pipes
            // then switch to L_Brandschutzmanschette and L_Rohr in AWL.
            if (m_nMaxObjectsLeft > 1)
            {
                rLuefAbzweig = m_rc.setRaster_T(imstypLuefAbzw, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 2, true, _AbzweigPosY, nMoveDown, true);

                if (m_propDataAW.m_bFireProtection)
                {
                    rFlO_L = m_rc.setRaster_T(ImageSubType.AW_Abzweig, Medium.AWS, 0, Angle.OBEN, PosX.posCenter, 2, true, PosY.posPrev, 2 + nMoveDown, true);
                    m_rc.connect(rInterfaceFL1, rFlO_L, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                    rLuef2 = m_rc.setRaster_Armature(ImageSubType.AW_Brandschutzmanschette, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 2, true, PosY.posPrev, 1 + nMoveDown, true);
                    m_rc.connect(rFlO_L, rLuef2, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                    m_rc.connect(rLuef2, rLuefAbzweig, ImageSubType.AW_RohrFL, Medium.AWS, 0);
                }
                else
                {
                    rFlO_L = m_rc.setRaster_T(ImageSubType.AW_Abzweig, Medium.AWS, 0, Angle.OBEN, PosX.posCenter, 2, true, PosY.posPrev, 1 + nMoveDown, true);
                    m_rc.connect(rInterfaceFL1, rFlO_L, ImageSubType.AW_RohrFL, Medium.AWS, 0);
                    m_rc.connect(rFlO_L, rLuefAbzweig, ImageSubType.AW_RohrFL, Medium.AWS, 0);
                }
            }
            else
            {
                rLuefAbzweig = m_rc.setRaster_T(imstypLuefAbzw, Medium.AWL, 0, Angle.UNTEN, PosX.posCenter, 2, true, _AbzweigPosY, nMoveDown, true);

                if (m_propDataAW.m_bFireProtection)
                {
                    rFlO_L = m_rc.setRaster_T(imstypLuefAbzw, Medium.AWS, 0, Angle.OBEN, PosX.posCenter, 2, true, PosY.posPrev, 2 + nMoveDown, true);
                    m_rc.connect(rInterfaceFL1, rFlO_L, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                    rLuef2 = m_rc.setRaster_Armature(ImageSubType.L_Brandschutzmanschette, Medium.AWL, 0, Angle.UNTEN, PosX.posCenter, 2, true, PosY.posPrev, 1 + nMoveDown, true);
                    m_rc.connect(rFlO_L, rLuef2, ImageSubType.L_Rohr, Medium.AWL, 0);

                    m_rc.connect(rLuef2, rLuefAbzweig, ImageSubType.L_Rohr, Medium.AWL, 0);
                }
                else
                {
                    rFlO_L = m_rc.setRaster_T(imstypLuefAbzw, Medium.AWS, 0, Angle.OBEN, PosX.posCenter, 2, true, PosY.posPrev, 1 + nMoveDown, true);
                    m_rc.connect(rInterfaceFL1, rFlO_L, ImageSubType.AW_RohrFL, Medium.AWS, 0);
                    m_rc.connect(rFlO_L, rLuefAbzweig, ImageSubType.AW_RohrFL, Medium.AWS, 0);
                }
            }


            // rRing1 is counted from the anchor row, not from posBottom as in AS1. For allocBottom
            // that is posPrev row 0; for allocTop it is posBottom row 1.
            rRing1 = m_rc.setRaster_Armature(imstypDruckAusgleich, Medium.AWL, 0, Angle.UNTEN, PosX.posCenter, 2, true, _AbzweigPosY, 1 - nMoveDown, true);
            m_rc.connect(rLuefAbzweig, rRing1, ImageSubType.L_Rohr, Medium.AWL, 0);

            // The exit is placed at posTop row 1 for both allocations.
            rInterfaceFL1 = m_rc.setRaster_Interface(ImageSubType.L_Rohr, Medium.AWL, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posTop, 1, true, false);
            m_rc.connect(rRing1, rInterfaceFL1, ImageSubType.L_Rohr, Medium.AWL, 0);


            // Same right-hand path as AS1, all in AWS. In the AWL left case it starts from an
            // upper T that is of the branch type.
            rFlO_R = m_rc.setRaster_Angle(ImageSubType.AW_Winkel2x45, Medium.AWS, 0, Angle.LINKS, PosX.posRight, 1, true, _AbzweigPosY, nMoveDown, true, "roAng2");
            if (m_propDataAW.m_bFireProtection)
            {
                rLuef2 = m_rc.setRaster_Angle(ImageSubType.AW_Winkel2x45, Medium.AWS, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posPrev, 2 + nMoveDown, true, "roAng1");
                m_rc.connect(rFlO_L, rLuef2, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                rLuefAnschluss = m_rc.setRaster_Armature(ImageSubType.AW_Brandschutzmanschette, Medium.AWS, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posPrev, 1 + nMoveDown, true);
                m_rc.connect(rLuef2, rLuefAnschluss, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                m_rc.connect(rLuefAnschluss, rFlO_R, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }
            else
            {
                rLuef2 = m_rc.setRaster_Angle(ImageSubType.AW_Winkel2x45, Medium.AWS, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posPrev, 1 + nMoveDown, true, "roAng1");
                m_rc.connect(rFlO_L, rLuef2, ImageSubType.AW_RohrFL, Medium.AWS, 0);
                m_rc.connect(rLuef2, rFlO_R, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }

            // End handling is the same as in AS1: interfaces at both outer limits, or end pieces
            // only on sides that allow more than one object.
            if (!m_propDataAW.m_bOnlyConnection)
            {
                rRing2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0, true, _AbzweigPosY, nMoveDown, true, false);
                m_rc.connect(rFlO_R, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);

                rRing2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, _AbzweigPosY, nMoveDown, true, false);
                m_rc.connect(rLuefAbzweig, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);
            }
            else
            {
                if (m_nMaxObjectsRight > 1)
                {
                    rRing2 = m_rc.setRaster_ArmatureEnd(ImageSubType.AW_Anschlussteil, Medium.AWS, 0, Angle.LINKS,
                                PosX.posRightMax, 0, true, _AbzweigPosY, nMoveDown + 0, true);
                    m_rc.connect(rFlO_R, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);
                }
           
                if (m_nMaxObjectsLeft > 1)
                {
                    rRing2 = m_rc.setRaster_ArmatureEnd(ImageSubType.AW_Anschlussteil, Medium.AWS, 0, Angle.RECHTS, 
                                PosX.posLeftMax, 0, true, _AbzweigPosY, nMoveDown + 0, true);
                    m_rc.connect(rLuefAbzweig, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);
                }
            }
        }

        /// <summary>
        /// Double-branch layout for a cuboid that is not the last. A single cross on the anchor row
        /// takes the place of AS1's upper T, branch T and right-hand path. The vertical line and
        /// both horizontal sides all connect to rKreuz.
        /// </summary>
        private void  AS1D(int nMoveDown)
        {
            PosY _AbzweigPosY;
            
            if (nMoveDown == 1)
                _AbzweigPosY = PosY.posPrev;
            else
                _AbzweigPosY = PosY.posBottom;

            this.setQuderMinWidths(3, 3, 2);
            
            if (this.m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);
            
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            
            this.HelpString = "AS1D";
            
            //Lueftung
            Q_RasterObj_Base rInterfaceFL1, rKreuz, rLuef2, rRing1, rInterfaceFL2, rRing2, rRing3,
                             rMANL, rMANR; ;
                             
            
            ImageSubType imstypDruckAusgleich;

            if (m_propDataAW.m_bPipeCoupling)
                imstypDruckAusgleich = ImageSubType.AW_Kupplung;
            else
                imstypDruckAusgleich = ImageSubType.AW_RohrFL;

            ImageSubType imstypKreuz;

            // branch885 gives AW_Kreuz; any other Branch value gives AW_KreuzFL.
            if (m_propDataAW.m_Branch == Branch.branch885)
                imstypKreuz = ImageSubType.AW_Kreuz;
            else
                imstypKreuz = ImageSubType.AW_KreuzFL;

            
            rInterfaceFL1 = m_rc.setRaster_Interface(ImageSubType.AW_RohrFL, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posPrev, 3 + nMoveDown, true, true);

            rKreuz = m_rc.setRaster_Cross(imstypKreuz, Medium.AWS, 0, Angle.RECHTS, PosX.posCenter, 2, true, _AbzweigPosY, nMoveDown, true);

            // With m_bFireProtection the collar takes row 1 + nMoveDown between the entry and the
            // cross. Without it, the entry connects straight to the cross.
            if (m_propDataAW.m_bFireProtection)
            {
                rLuef2 = m_rc.setRaster_Armature(ImageSubType.AW_Brandschutzmanschette, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 2, true, PosY.posPrev, 1 + nMoveDown, true);
                m_rc.connect(rInterfaceFL1, rLuef2, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                m_rc.connect(rLuef2, rKreuz, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }
            else
            {
                m_rc.connect(rInterfaceFL1, rKreuz, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }
            
            
            // rRing1 is counted from the anchor with row 1 - nMoveDown: posPrev row 0 for
            // allocBottom, posBottom row 1 for allocTop. The exit follows at posTop row 2 +
            // nMoveDown.
            rRing1 = m_rc.setRaster_Armature(imstypDruckAusgleich, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 2, true, _AbzweigPosY, 1 - nMoveDown, true);
            m_rc.connect(rKreuz, rRing1, ImageSubType.AW_RohrFL, Medium.AWS, 0);

            rInterfaceFL2 = m_rc.setRaster_Interface(ImageSubType.AW_RohrFL, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posTop, 2 + nMoveDown, true, false);
            m_rc.connect(rRing1, rInterfaceFL2, ImageSubType.AW_RohrFL, Medium.AWS, 0);


            // In the m_bOnlyConnection case, both end pieces are placed regardless of
            // m_nMaxObjectsLeft/Right. rInterfaceFL1 is reused for them only after its entry role
            // has already been connected.
            if (!m_propDataAW.m_bOnlyConnection)
            {
                rRing2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0, true, _AbzweigPosY, nMoveDown, true, false);
                m_rc.connect(rKreuz, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);

                rRing3 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, _AbzweigPosY, nMoveDown, true, false);
                m_rc.connect(rKreuz, rRing3, ImageSubType.AW_Rohr, Medium.AWS, 0);
            }
            else
            {
                rInterfaceFL1 = m_rc.setRaster_ArmatureEnd(ImageSubType.AW_Anschlussteil, Medium.AWS, 0, Angle.LINKS, 
                            PosX.posRightMax, 0, true, _AbzweigPosY, nMoveDown + 0, false);
                m_rc.connect(rKreuz, rInterfaceFL1, ImageSubType.AW_Rohr, Medium.AWS, 0);

                rInterfaceFL1 = m_rc.setRaster_ArmatureEnd(ImageSubType.AW_Anschlussteil, Medium.AWS, 0, Angle.RECHTS,
                            PosX.posLeftMax, 0, true, _AbzweigPosY, nMoveDown, false);
                m_rc.connect(rKreuz, rInterfaceFL1, ImageSubType.AW_Rohr, Medium.AWS, 0);
            }
        }

        /// <summary>
        /// Double-branch layout for the last cuboid. It follows AS1D with an
        /// AW_Anbindung...Lueftung3 type as the cross, and as in AS2 the section below the cross
        /// uses L_ parts in Medium.AWL.
        /// </summary>
        private void AS2D(int nMoveDown)
        {
            PosY _AbzweigPosY;
            
            if (nMoveDown == 1)
                _AbzweigPosY = PosY.posPrev;
            else
                _AbzweigPosY = PosY.posBottom;

            this.setQuderMinWidths(3, 3, 2);
            
            if (this.m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);
            
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            
            this.HelpString = "AS2D";
            
            //Lueftung
            Q_RasterObj_Base rInterfaceFL1, rKreuz, rLuef2, rRing1, rInterfaceFL2, rRing2, rRing3,
                             rMANL, rMANR;
                             
            
            ImageSubType imstypDruckAusgleich, imstypKreuz;

            if (m_propDataAW.m_bPipeCoupling)
                imstypDruckAusgleich = ImageSubType.L_Kupplung;
            else
                imstypDruckAusgleich = ImageSubType.L_Rohr;

            if (m_propDataAW.m_Branch == Branch.branch885)
                imstypKreuz = ImageSubType.AW_Anbindung90Lueftung3;
            else
                imstypKreuz = ImageSubType.AW_AnbindungLueftung3;


            rInterfaceFL1 = m_rc.setRaster_Interface(ImageSubType.AW_RohrFL, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posPrev, 3 + nMoveDown, true, true);

            rKreuz = m_rc.setRaster_Cross(imstypKreuz, Medium.AWS, 0, Angle.RECHTS, PosX.posCenter, 2, true, _AbzweigPosY, nMoveDown, true);

            if (m_propDataAW.m_bFireProtection)
            {
                rLuef2 = m_rc.setRaster_Armature(ImageSubType.AW_Brandschutzmanschette, Medium.AWS, 0, Angle.UNTEN, PosX.posCenter, 2, true, PosY.posPrev, 1 + nMoveDown, true);
                m_rc.connect(rInterfaceFL1, rLuef2, ImageSubType.AW_RohrFL, Medium.AWS, 0);

                m_rc.connect(rLuef2, rKreuz, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }
            else
            {
                m_rc.connect(rInterfaceFL1, rKreuz, ImageSubType.AW_RohrFL, Medium.AWS, 0);
            }

            // rRing1 and the exit switch to AWL. The exit sits at posTop row 1 + nMoveDown: row 1
            // for allocTop, row 2 for allocBottom.
            rRing1 = m_rc.setRaster_Armature(imstypDruckAusgleich, Medium.AWL, 0, Angle.UNTEN, PosX.posCenter, 2, true, _AbzweigPosY, 1 - nMoveDown, true);
            m_rc.connect(rKreuz, rRing1, ImageSubType.L_Rohr, Medium.AWL, 0);

            rInterfaceFL2 = m_rc.setRaster_Interface(ImageSubType.L_Rohr, Medium.AWL, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posTop, 1 + nMoveDown, true, false);
            m_rc.connect(rRing1, rInterfaceFL2, ImageSubType.L_Rohr, Medium.AWL, 0);

            // When m_bOnlyConnection is set, end pieces again go on both sides without checking
            // the object counts.
            if (!m_propDataAW.m_bOnlyConnection)
            {
                rRing2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0, true, _AbzweigPosY, nMoveDown, true, false);
                m_rc.connect(rKreuz, rRing2, ImageSubType.AW_Rohr, Medium.AWS, 0);

                rRing3 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, _AbzweigPosY, nMoveDown, true, false);
                m_rc.connect(rKreuz, rRing3, ImageSubType.AW_Rohr, Medium.AWS, 0);
            }
            else
            {
                rInterfaceFL1 = m_rc.setRaster_ArmatureEnd(ImageSubType.AW_Anschlussteil, Medium.AWS, 0, Angle.LINKS, 
                            PosX.posRightMax, 0, true, _AbzweigPosY, nMoveDown + 0, true);
                m_rc.connect(rKreuz, rInterfaceFL1, ImageSubType.AW_Rohr, Medium.AWS, 0);

                rInterfaceFL1 = m_rc.setRaster_ArmatureEnd(ImageSubType.AW_Anschlussteil, Medium.AWS, 0, Angle.RECHTS,
                            PosX.posLeftMax, 0, true, _AbzweigPosY, nMoveDown + 0, true);
                m_rc.connect(rKreuz, rInterfaceFL1, ImageSubType.AW_Rohr, Medium.AWS, 0);
            }
        }

        /// <summary>
        /// Roof layout: one L_HauptLueftung end at posBottom row 1, fed by a single AWL interface.
        /// Fire protection, branch type, coupling and m_bOnlyConnection are not read here.
        /// </summary>
        private void AS3(int nMoveDown, bool bUseDoubleBranch)
        {
            this.setQuderMinWidths(3, 3, 2);

            if (this.m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            HelpString = "AS3";

            //Lueftung
            Q_RasterObj_Base rTeilprojekt, rInterface;

            rTeilprojekt = m_rc.setRaster_ArmatureEnd(ImageSubType.L_HauptLueftung, Medium.AWL, 0, Angle.RECHTS,
                        PosX.posCenter, 0, true, PosY.posBottom, 1, true);

            // The entry row is 3 only for allocBottom with m_bUseDoubleBranch; every other
            // combination uses row 2. Example: allocTop with a double branch passes nMoveDown 0
            // and gets row 2.
            if (bUseDoubleBranch && nMoveDown == 1)
                rInterface = m_rc.setRaster_Interface(ImageSubType.L_Rohr, Medium.AWL, 0, Angle.UNTEN, 
                        PosX.posCenter, 0, true, PosY.posPrev, 3, true, false);
            else
                rInterface = m_rc.setRaster_Interface(ImageSubType.L_Rohr, Medium.AWL, 0, Angle.UNTEN,
                        PosX.posCenter, 0, true, PosY.posPrev, 2, true, false);

            // This is the only connection on the roof: no side ends or interfaces at the outer
            // limits are placed.
            m_rc.connect(rInterface, rTeilprojekt, ImageSubType.L_Rohr, Medium.AWL, 0);
        }
    }
}
