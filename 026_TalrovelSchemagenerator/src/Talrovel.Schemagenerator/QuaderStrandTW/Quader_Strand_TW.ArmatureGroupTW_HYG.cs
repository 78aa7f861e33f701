using Talrovel.ClassicPipeWork;
using Talrovel.UniversalPipeWork;

namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {
        /// <summary>
        /// posT selects between the bottom layout and the other layout in every case; posHeightTWK
        /// is the base row given to the setRaster calls, shifted by the small offsets chosen below;
        /// posHeightTWK_Top is read only by the LRR and LRL branches of cases R and L and by the
        /// non-bottom LRL_S and LRR_S layouts, for their extra pseudo-root rows. Both ints are
        /// value parameters, so the reassignments below change only the local copies, never the
        /// caller's values.
        /// </summary>
        private void BuildArmatureGroupTW_HYG(PosY posT, int posHeightTWK, int posHeightTWK_Top)
        {
            // The label is replaced again as soon as a case of the second switch is entered, and
            // once more inside the LRR and LRL sub-branches.
            HelpString = "BuildArmatureGroupTW_HYG";
            ImageSubType imageST_TW_TWK, imageST_TW_TWK2;
            // The two images chosen here are used only for the paired T-pieces of cases R, L and
            // LRM: the first for the T on the (possibly shifted) base row and the second for the T
            // offset by iDivR. The S cases draw TW_Abzweig or TW_Kreuz instead and ignore this
            // choice.
            if (m_propDataTW.m_bDynamicStroemungsteilerTW)
            {
                imageST_TW_TWK = ImageSubType.TW_ZwangsAbzweig_dyn;
                imageST_TW_TWK2 = ImageSubType.TW_ZwangsAbzweig_dyn2;
            }
            else
            {
                imageST_TW_TWK = ImageSubType.TW_ZwangsAbzweig;
                imageST_TW_TWK2 = ImageSubType.TW_ZwangsAbzweig2;
            }
            
            // The root interface is placed at PosX.posRight, column 1, PosY.posBottom, height 0,
            // whatever posT is. Every case of the second switch connects its first T or cross from
            // this element, so it has to exist before the switch runs.
            Q_RasterObj_Base einfuegeRasterRootTWK = m_rc.setRaster_Interface(
                ImageSubType.TW_Rohr,
                Medium.TWK,
                0,
                Angle.UNTEN,
                PosX.posRight,
                1,
                true,
                PosY.posBottom,
                0,
                true,
                false);
                                              
            // iDiv first holds the row offset of the group element and is later reused as an extra
            // argument in cases R and L; each path that reads it there assigns it anew first.
            int iDiv;
            Q_RasterObj_Base einfuegeRasterGroupTWK;
            // The closing end piece is drawn only when the last medium flag includes TWK and
            // m_hygFlagTW compares below Hyg.LRL_S in the enum's underlying order; otherwise an
            // interface at PosY.posNext, height 1 takes its place. For m_hygFlagTW equal to LRL_S
            // the comparison is always false, so that input always gets the interface.
            if (hasMedium(m_lastMediumFlag, Medium.TWK) && m_hygFlagTW < Hyg.LRL_S) //group
            {
                // Bottom offsets: LRM stacks four T rows, posHeightTWK to posHeightTWK+3, so its
                // end piece goes to +4, one past the last T; R and L have two T rows at +0 and +1,
                // so +2. Example with posHeightTWK 5: LRM puts the end piece on row 9, every other
                // flag on row 7.
                if (posT == PosY.posBottom)
                {
                    if (m_hygFlagTW == Hyg.LRM) iDiv = 4;
                    else iDiv = 2;
                }
                else
                {
                    // Non-bottom offsets run toward smaller rows: LRM's T rows go from
                    // posHeightTWK+2 down to posHeightTWK-1, so -2 puts the end piece one past
                    // them; other flags get -3. Example with posHeightTWK 5: LRM row 3, others row
                    // 2, which for R and L leaves row 3 free between roT2 at 4 and the end piece.
                    if (m_hygFlagTW == Hyg.LRM) iDiv = -2;
                    else iDiv = -3;
                }
                // The end piece shares PosX.posRight column 1 with the root and with the main
                // T-pieces of every case.
                einfuegeRasterGroupTWK = m_rc.setRaster_ArmatureEnd(
                    ImageSubType.TW_Endstueck,
                    Medium.TWK,
                    0,
                    Angle.UNTEN,
                    PosX.posRight,
                    1,
                    true,
                    posT,
                    posHeightTWK + iDiv,
                    true);
            }
            else
            {
                // Fallback for any flag combination failing the test above; the cases link it
                // exactly like the end piece, so they work with either element.
                einfuegeRasterGroupTWK = m_rc.setRaster_Interface(ImageSubType.TW_Rohr,
                                                              Medium.TWK,
                                                              0,
                                                              Angle.UNTEN,
                                                              PosX.posRight,
                                                              1,
                                                              true,
                                                              PosY.posNext,
                                                              1,
                                                              true,
                                                              false);
            }

            
            // iDivR is the row step between the paired T-pieces, +1 at the bottom and -1
            // otherwise; iDivL and iDiv are passed as the extra integer argument that follows
            // Medium.TWK in setRaster calls and closes connect calls. All three are assigned only
            // inside cases R, L and LRM.
            int iDivR;
            int iDivL; 
            Hyg hygFlagH;
            bool bIsX;
            // The first switch folds the combined flags LRL and LRR into the single-sided L and R
            // layouts and sets bIsX so the shared case takes its X branch. LRL_S and LRR_S become
            // L_S or R_S only when m_propDataTW.m_bOnlyConnection is set; every other value passes
            // through unchanged with bIsX false.
            switch(m_hygFlagTW)
            {
                case Hyg.LRL:
                    bIsX = true;
                    hygFlagH = Hyg.L;
                    break;
                case Hyg.LRR:
                    bIsX = true;
                    hygFlagH = Hyg.R;
                    break;
                // Without m_bOnlyConnection the flag stays LRL_S and reaches its own case, which
                // draws the armature and pseudo-roots itself; with it, the L_S case and
                // BuildLeftArmatureGroupTWK_HYG_SPUEL take over.
                case Hyg.LRL_S:
                    if (m_propDataTW.m_bOnlyConnection) 
                        hygFlagH = Hyg.L_S;
                    else
                        hygFlagH = m_hygFlagTW;
                    bIsX = false;
                    break;
                // Right-hand counterpart of LRL_S: R_S and BuildRightArmatureGroupTWK_HYG_SPUEL
                // are used only when m_bOnlyConnection is set.
                case Hyg.LRR_S:
                    if (m_propDataTW.m_bOnlyConnection) 
                        hygFlagH = Hyg.R_S;
                    else
                        hygFlagH = m_hygFlagTW;
                    bIsX = false;
                    break;
                // Here hygFlagH equals m_hygFlagTW, so each case below that is not named above is
                // reached only by the same input flag; the LRM case relies on this for its
                // non-bottom offsets.
                default:
                    bIsX = false;
                    hygFlagH = m_hygFlagTW;
                    break;
            }
            
            // Traced from the mapping above: R is reached from R or LRR, L from L or LRL, R_S from
            // R_S or from LRR_S with m_bOnlyConnection, L_S from L_S or from LRL_S with it, LRL_S
            // and LRR_S only from themselves without it, LRM and LRM_S only from themselves. A
            // value matching no case leaves just the root and group elements drawn.
            switch(hygFlagH)
            {
                #region GRAPHICS_ZwangsAbzweig_R---------------------------------
                // Case R places two T-pieces oriented Angle.OBEN in posRight column 1 and an upper
                // armature end on the second, then either the m_bOnlyConnection wiring or a
                // pseudo-root branch that splits again on bIsX and posT.
                case Hyg.R:
                    HelpString = "case Hyg.R";
                    // At the bottom iDivR=1, iDivL=1 and iDiv=0 for both R and LRR. Otherwise
                    // iDivR=-1 and, because bIsX is true exactly when m_hygFlagTW is LRR, LRR gets
                    // iDivL=1, iDiv=0 while plain R gets iDivL=0, iDiv=1.
                    if (posT == PosY.posBottom)
                    {
                        iDivR = 1; iDivL = 1;
                        iDiv = 0;
                    }
                    else
                    {
                        iDivR = -1;
                        if (m_hygFlagTW == Hyg.LRR)
                        {
                            iDivL = 1;
                            iDiv = 0; 
                        }
                        else
                        {
                            iDivL = 0;
                            iDiv = 1;
                        }
                    }
                    // First T on the base row, fed from the root; every lower-row armature of this
                    // case (roArm1, roArm1_LRR or the only-connection armature) is connected from
                    // it.
                    Q_RasterObj_Base einfuegeRasterR_2_TWK_Notbypass = m_rc.setRaster_T(imageST_TW_TWK, Medium.TWK, 0,
                            Angle.OBEN, PosX.posRight, 1, true,
                            posT, posHeightTWK, true, "roT1");
                    m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterR_2_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    // Second T at posHeightTWK+iDivR: with posHeightTWK 4 it lands on row 5 at the
                    // bottom and on row 3 otherwise.
                    Q_RasterObj_Base einfuegeRasterR_3_TWK_Notbypass = m_rc.setRaster_T(imageST_TW_TWK2, Medium.TWK, 0,
                        Angle.OBEN, PosX.posRight, 1, true,
                        posT, posHeightTWK + iDivR, true, "roT2");

                    // The main chain runs root, roT1, roT2, group element; roT2 also feeds the
                    // upper armature end, so it is where the second row branches off.
                    m_rc.connect(einfuegeRasterR_2_TWK_Notbypass, einfuegeRasterR_3_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(einfuegeRasterR_3_TWK_Notbypass, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    // Upper armature end in posRight column 2 on roT2's row, drawn with the
                    // m_propDataTW.m_VAVTW image.
                    Q_RasterObj_Base einfuegeRasterR_7_TWK_Notbypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                                                                        Angle.RECHTS, PosX.posRight, 2, true,
                                                                        posT, posHeightTWK + iDivR, true, "roArmOben1");

                    m_rc.connect(einfuegeRasterR_3_TWK_Notbypass, einfuegeRasterR_7_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);


                    // The only-connection variant draws a lower row of armature, Abzweig end and
                    // Anschlussteil end in columns 2 to 4 and then also links the upper armature
                    // end to the Anschlussteil, so both rows meet in column 4; this path then
                    // reaches the break of the case.
                    if (m_propDataTW.m_bOnlyConnection)
                    {
                        // Lower armature in column 2 on the base row, fed from roT1.
                        Q_RasterObj_Base einfuegeRasterR_4_TWK_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posRight, 2, true,
                            posT, posHeightTWK, true);
                        m_rc.connect(einfuegeRasterR_2_TWK_Notbypass, einfuegeRasterR_4_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        // Abzweig end in column 3, facing LINKS, linked onward to the
                        // Anschlussteil end in column 4.
                        Q_RasterObj_Base einfuegeRasterR_6_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                            Angle.LINKS, PosX.posRight, 3, true,
                            posT, posHeightTWK, true);

                        m_rc.connect(einfuegeRasterR_4_TWK_Notbypass, einfuegeRasterR_6_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        // The Anschlussteil end is placed with its final boolean false, unlike the
                        // pieces before it, and receives links from both the Abzweig end and the
                        // upper armature end.
                        Q_RasterObj_Base einfuegeRasterR_9_TWK_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0,
                            Angle.LINKS, PosX.posRight, 4, true,
                            posT, posHeightTWK, false);
                        m_rc.connect(einfuegeRasterR_6_TWK_1_Notbypass, einfuegeRasterR_9_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        Q_RasterObj_Base einfuegeRasterR_5_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Winkel, Medium.TWK, 0,
                            Angle.OBEN, PosX.posRight, 3, true,
                            posT, posHeightTWK + iDivR, false);
                        m_rc.connect(einfuegeRasterR_7_TWK_Notbypass, einfuegeRasterR_9_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    else
                    {
                        // Without only-connection, the upper row gets a pseudo-root in column 3 on
                        // roT2's row; it is not fed from roT2 but starts its own link to an
                        // interface at PosX.posRightMax, with iDivL passed to both elements and to
                        // their connect call.
                        Q_RasterObj_Base einfuegeRasterR_1_TWK_1_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                            Angle.RECHTS, PosX.posRight, 3, true,
                            posT, posHeightTWK + iDivR, true, "roPseudoRoot1");

                        Q_RasterObj_Base einfuegeRasterL_4_R_TWK_NOBypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                            Angle.LINKS, PosX.posRightMax, 0, true,
                            posT, posHeightTWK + iDivR, false, false, "roInterR_ObenX");
                        m_rc.connect(einfuegeRasterR_1_TWK_1_Notbypass, einfuegeRasterL_4_R_TWK_NOBypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                        // Plain R continues with the lower-row armature here; LRR, marked by bIsX,
                        // takes the else branch, which also draws the rows at posHeightTWK_Top.
                        if (!bIsX)
                        {
                            // Lower armature in column 2 on the base row, fed from roT1; iDiv is 0
                            // at the bottom and 1 for a non-bottom R, per the offsets chosen
                            // above.
                            Q_RasterObj_Base einfuegeRasterR_8_TWK_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, iDiv,
                                Angle.RECHTS, PosX.posRight, 2, true,
                                posT, posHeightTWK, true, "roArm1");
                            m_rc.connect(einfuegeRasterR_2_TWK_Notbypass, einfuegeRasterR_8_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // At the bottom the lower row turns through an angle in column 4 into
                            // an Abzweig T fixed at PosY.posBottom, height 0, whose two links end
                            // at interfaces on posRightMax and posLeftMax.
                            if (posT == PosY.posBottom)
                            {
                                Q_RasterObj_Base einfuegeRasterR_9_TWK_1_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                    Angle.OBEN, PosX.posRight, 4, true,
                                    posT, posHeightTWK, true, "roAng1");
                                m_rc.connect(einfuegeRasterR_8_TWK_Notbypass, einfuegeRasterR_9_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                                // roT3 passes PosY.posBottom directly instead of posT; inside this
                                // branch the two are equal.
                                Q_RasterObj_Base einfuegeRasterR_10_TWK_Notbypass = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                                    Angle.LINKS, PosX.posRight, 4, true,
                                    PosY.posBottom, 0, false, "roT3");
                                m_rc.connect(einfuegeRasterR_9_TWK_1_Notbypass, einfuegeRasterR_10_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                                Q_RasterObj_Base einfuegeRasterR_11_TWK_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                    Angle.LINKS, PosX.posRightMax, 0, true,
                                    PosY.posBottom, 0, false, false, "roInterR");
                                m_rc.connect(einfuegeRasterR_10_TWK_Notbypass, einfuegeRasterR_11_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                                Q_RasterObj_Base einfuegeRasterR_12_TWK_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                    Angle.LINKS, PosX.posLeftMax, 0, true,
                                    PosY.posBottom, 0, false, false, "roInterL");
                                m_rc.connect(einfuegeRasterR_10_TWK_Notbypass, einfuegeRasterR_12_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                                // Returning here or breaking at the end of the case both end the
                                // method, since no code follows the switch.
                                return;
                            }
                            else
                            {
                                // A non-bottom plain R ends its lower row at a posRightMax
                                // interface on the base row, with the extra argument fixed at 1.
                                Q_RasterObj_Base einfuegeRasterL_4_R_1_TWK_NOBypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1,
                                    Angle.LINKS, PosX.posRightMax, 0, true,
                                    posT, posHeightTWK, false, false, "roInterRX");
                                m_rc.connect(einfuegeRasterR_8_TWK_Notbypass, einfuegeRasterL_4_R_1_TWK_NOBypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                                return;
                            }

                        }
                        else //for LRR !!!
                        {
                            // LRR branch: like plain R, but the armature becomes an end piece and
                            // the chain goes on through a pseudo-root, two angles and an interface
                            // on the row on the far side of the base row from roT2, followed by
                            // two independent pseudo-root and interface pairs on posHeightTWK_Top.
                            HelpString = "case Hyg.R=LRR";
                            Q_RasterObj_Base einfuegeRasterR_8_TWK_NOBypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, iDiv,
                                Angle.RECHTS, PosX.posRight, 2, true,
                                posT, posHeightTWK, true, "roArm1_LRR");
                            m_rc.connect(einfuegeRasterR_2_TWK_Notbypass, einfuegeRasterR_8_TWK_NOBypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // Unlike roPseudoRoot1, this pseudo-root is connected from the
                            // armature end in column 2, carrying the chain into column 3.
                            Q_RasterObj_Base einfuegeRasterR_10_NOBypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                                Angle.RECHTS, PosX.posRight, 3, true,
                                posT, posHeightTWK, true, "roPseudoRoot2_LRR");
                            m_rc.connect(einfuegeRasterR_8_TWK_NOBypass, einfuegeRasterR_10_NOBypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // The first angle in column 4 stays on the base row; iDivL is 1 here
                            // at the bottom and otherwise, since only LRR reaches this branch.
                            Q_RasterObj_Base einfuegeRasterR_9_TWK_NOBypassX = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, iDivL,
                                Angle.OBEN, PosX.posRight, 4, true,
                                posT, posHeightTWK, true, "roAng1_LRR");
                            m_rc.connect(einfuegeRasterR_10_NOBypass, einfuegeRasterR_9_TWK_NOBypassX, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // The second angle steps to posHeightTWK-iDivR, the side opposite
                            // roT2: with posHeightTWK 4 it lands on row 3 at the bottom and row 5
                            // otherwise.
                            Q_RasterObj_Base einfuegeRasterR_11_NOBypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, iDivL,
                                Angle.RECHTS, PosX.posRight, 4, true,
                                posT, posHeightTWK - iDivR, true, "roAng2_LRR");
                            m_rc.connect(einfuegeRasterR_9_TWK_NOBypassX, einfuegeRasterR_11_NOBypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                            // The chain of this branch ends at posLeftMax, while the pseudo-root
                            // chain above ended at posRightMax.
                            Q_RasterObj_Base einfuegeRasterL_4_R_NOBypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                                Angle.LINKS, PosX.posLeftMax, 0, true,
                                posT, posHeightTWK - iDivR, false, false, "roInterL_LRR");
                            m_rc.connect(einfuegeRasterR_11_NOBypass, einfuegeRasterL_4_R_NOBypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                            // At the bottom the extra pairs are pinned to row 0 whatever the
                            // caller passed; otherwise the caller's posHeightTWK_Top is used.
                            if (posT == PosY.posBottom) posHeightTWK_Top = 0;

                            // Two separate pseudo-root and interface pairs on the same row: one
                            // from the center column to posRightMax and one from posLeft column 1
                            // to posLeftMax; neither is connected to the rest of the group.
                            Q_RasterObj_Base einfuegeRasterR_2_NOBypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posCenter, 0, true,
                                posT, posHeightTWK_Top, true, "roPseudoRoot3_LRR");

                            Q_RasterObj_Base einfuegeRasterL_5_R_NOBypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRightMax, 0, true,
                                posT, posHeightTWK_Top, false, false, "roInterR_LRR");
                            m_rc.connect(einfuegeRasterR_2_NOBypass, einfuegeRasterL_5_R_NOBypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_2_OBypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posLeft, 1, true,
                                posT, posHeightTWK_Top, true, "roPseudoRoot4_LRR");

                            Q_RasterObj_Base einfuegeRasterL_4_R_OBypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeftMax, 0, true,
                                posT, posHeightTWK_Top, false, false, "roInterL_LRR");
                            m_rc.connect(einfuegeRasterR_2_OBypass, einfuegeRasterL_4_R_OBypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                            return;

                        }


                    }
                    // Reached only by the only-connection path; every other path of case R has
                    // already returned.
                    break;
                #endregion --------------------------------------------
                
                
                #region GRAPHICS_ZwangsAbzweig_L ----------------------
                // Case L mirrors case R with the T-pieces oriented Angle.UNTEN, the armatures in
                // the center column 0 and the side pieces placed from PosX.posLeft instead of
                // posRight.
                case Hyg.L:
                    HelpString = "case Hyg.L";
                    if (posT == PosY.posBottom)
                    {
                        iDivR = 1; iDivL = 1;
                        iDiv = 0;
                    }
                    else
                    {
                        // Same offset scheme as case R: bIsX holds exactly when m_hygFlagTW is
                        // LRL, which gets iDivL=1, iDiv=0, while plain L gets iDivL=0, iDiv=1;
                        // iDivR is -1 for both.
                        if (m_hygFlagTW == Hyg.LRL)
                        {
                            iDivL = 1;
                            iDiv = 0; 
                        }
                        else
                        {
                            iDivL = 0;
                            iDiv = 1;
                        }
                        iDivR = -1;

                    }
                    // roT1 on the base row fed from the root, then roT2 at posHeightTWK+iDivR,
                    // which links on to the group element exactly as in case R.
                    Q_RasterObj_Base einfuegeRasterL_2_TWK_Notbypass = m_rc.setRaster_T(imageST_TW_TWK, Medium.TWK, 0,
                        Angle.UNTEN, PosX.posRight, 1, true,
                        posT, posHeightTWK, true, "roT1");
                    m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterL_2_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    Q_RasterObj_Base einfuegeRasterL_3_TWK_Notbypass = m_rc.setRaster_T(imageST_TW_TWK2, Medium.TWK, 0,
                        Angle.UNTEN, PosX.posRight, 1, true,
                        posT, posHeightTWK + iDivR, true, "roT2");
                    m_rc.connect(einfuegeRasterL_2_TWK_Notbypass, einfuegeRasterL_3_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(einfuegeRasterL_3_TWK_Notbypass, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    // Upper armature end in the center column 0 on roT2's row.
                    Q_RasterObj_Base einfuegeRasterL_7_TWK_Notbypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                        Angle.RECHTS, PosX.posCenter, 0, true,
                        posT, posHeightTWK + iDivR, true, "roArmOben1");
                    m_rc.connect(einfuegeRasterL_3_TWK_Notbypass, einfuegeRasterL_7_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    // The L only-connection layout runs armature, Abzweig end in posLeft column 3
                    // and Anschlussteil end in posLeft column 4 on the base row; a second chain
                    // from the Abzweig end leads through an angle to a TW_Rohr end in posLeft
                    // column 1 on roT2's row.
                    if (m_propDataTW.m_bOnlyConnection)
                    {
                        Q_RasterObj_Base einfuegeRasterL_4_TWK_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            posT, posHeightTWK, true, "roArm1");
                        m_rc.connect(einfuegeRasterL_2_TWK_Notbypass, einfuegeRasterL_4_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterL_6_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                            Angle.LINKS, PosX.posLeft, 3, true,
                            posT, posHeightTWK, true, "roT4");
                        m_rc.connect(einfuegeRasterL_4_TWK_Notbypass, einfuegeRasterL_6_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // This Anschlussteil faces RECHTS, where the right-hand one faces LINKS,
                        // and is placed with its final boolean false.
                        Q_RasterObj_Base einfuegeRasterL_9_TWK_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posLeft, 4, true,
                            posT, posHeightTWK, false, "roInterX");
                        m_rc.connect(einfuegeRasterL_6_TWK_1_Notbypass, einfuegeRasterL_9_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // The angle sits on roT2's row (posHeightTWK+iDivR) in posLeft column 3
                        // and is fed from the Abzweig end.
                        Q_RasterObj_Base einfuegeRasterL_5_TWK_1_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                            Angle.LINKS, PosX.posLeft, 3, true,
                            posT, posHeightTWK + iDivR, false, "roAng1");
                        m_rc.connect(einfuegeRasterL_6_TWK_1_Notbypass, einfuegeRasterL_5_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // The chain closes with a TW_Rohr end piece in posLeft column 1 on that
                        // same row.
                        Q_RasterObj_Base einfuegeRasterL_6_TWK_2_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posLeft, 1, true,
                            posT, posHeightTWK + iDivR, false, "roArm2");
                        m_rc.connect(einfuegeRasterL_5_TWK_1_Notbypass, einfuegeRasterL_6_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // Unlike case R, the only-connection path returns here, and every other
                        // path of case L returns too, so the break after the case is never
                        // reached.
                        return;
                    }
                    else
                    {
                        // Pseudo-root in posLeft column 1 on roT2's row with its own link to a
                        // posLeftMax interface; iDivL goes to both elements and to their connect
                        // call.
                        Q_RasterObj_Base einfuegeRasterL_1_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                            Angle.RECHTS, PosX.posLeft, 1, true,
                            posT, posHeightTWK + iDivR, true, "roPseudoRoot1");

                        Q_RasterObj_Base einfuegeRasterR_4_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                            Angle.LINKS, PosX.posLeftMax, 0, true,
                            posT, posHeightTWK + iDivR, false, false, "roInterR_Oben");
                        m_rc.connect(einfuegeRasterL_1_Notbypass, einfuegeRasterR_4_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                        // Plain L continues below; LRL, marked by bIsX, takes the else branch.
                        if (!bIsX)
                        {
                            // Center-column armature on the base row fed from roT1; iDiv is 0 at
                            // the bottom and 1 for a non-bottom L.
                            Q_RasterObj_Base einfuegeRasterL_8_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, iDiv,
                                Angle.RECHTS, PosX.posCenter, 0, true,
                                posT, posHeightTWK, true, "roArm1_X");
                            m_rc.connect(einfuegeRasterL_2_TWK_Notbypass, einfuegeRasterL_8_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // Bottom layout: an angle in posLeft column 4, then an Abzweig T at
                            // PosY.posBottom, height 0, splitting into interfaces at posRightMax
                            // and posLeftMax, the same ending as case R but placed from posLeft.
                            if (posT == PosY.posBottom)
                            {
                                Q_RasterObj_Base einfuegeRasterL_9_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                    Angle.LINKS, PosX.posLeft, 4, true,
                                    posT, posHeightTWK, true, "roAng1");
                                m_rc.connect(einfuegeRasterL_8_Notbypass, einfuegeRasterL_9_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                                Q_RasterObj_Base einfuegeRasterL_10_Notbypass = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                                    Angle.LINKS, PosX.posLeft, 4, true,
                                    PosY.posBottom, 0, false, "roT3");
                                m_rc.connect(einfuegeRasterL_9_Notbypass, einfuegeRasterL_10_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                                Q_RasterObj_Base einfuegeRasterL_5_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                    Angle.LINKS, PosX.posRightMax, 0, true,
                                    PosY.posBottom, 0, false, false, "roInterR");
                                m_rc.connect(einfuegeRasterL_10_Notbypass, einfuegeRasterL_5_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                                Q_RasterObj_Base einfuegeRasterL_6_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                    Angle.LINKS, PosX.posLeftMax, 0, true,
                                    PosY.posBottom, 0, false, false, "roInterL");
                                m_rc.connect(einfuegeRasterL_10_Notbypass, einfuegeRasterL_6_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                                return;
                            }
                            else
                            {
                                // A non-bottom plain L ends the armature row at a posLeftMax
                                // interface with the extra argument fixed at 1.
                                Q_RasterObj_Base einfuegeRasterL_6_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1,
                                    Angle.LINKS, PosX.posLeftMax, 0, true,
                                    posT, posHeightTWK, false, false, "roInterL_TP");
                                m_rc.connect(einfuegeRasterL_8_Notbypass, einfuegeRasterL_6_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                                return;
                            }

                        }
                        else //for LRL
                        {
                            // LRL branch: an armature end on the base row from roT1, then a
                            // separate chain from a pseudo-root in posLeft column 1 through two
                            // angles to a posRightMax interface, then the two posHeightTWK_Top
                            // pairs.
                            HelpString = "case Hyg.L=LRL";
                            Q_RasterObj_Base einfuegeRasterL_6_Notbypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posCenter, 0, true,
                                posT, posHeightTWK, true, "roArm1_LRL");
                            m_rc.connect(einfuegeRasterL_2_TWK_Notbypass, einfuegeRasterL_6_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // This pseudo-root is not connected from roArm1_LRL; its chain starts
                            // afresh in posLeft column 1 on the base row.
                            Q_RasterObj_Base einfuegeRasterL_11_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                                Angle.RECHTS, PosX.posLeft, 1, true,
                                posT, posHeightTWK, true, "roPseudoRoot2_LRL");

                            Q_RasterObj_Base einfuegeRasterL_9_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 4, true,
                                posT, posHeightTWK, true, "roAng1_LRL");
                            m_rc.connect(einfuegeRasterL_11_Notbypass, einfuegeRasterL_9_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // The second angle goes to posHeightTWK-iDivR, opposite roT2: with
                            // posHeightTWK 4 it lands on row 3 at the bottom and row 5 otherwise;
                            // iDivL is 1 in both layouts, since only LRL reaches this branch.
                            Q_RasterObj_Base einfuegeRasterL_10_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, iDivL,
                                Angle.UNTEN, PosX.posLeft, 4, true,
                                posT, posHeightTWK - iDivR, true, "roAng2_LRL");
                            m_rc.connect(einfuegeRasterL_9_Notbypass, einfuegeRasterL_10_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                            Q_RasterObj_Base einfuegeRasterL_4_R_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                                Angle.LINKS, PosX.posRightMax, 0, true,
                                posT, posHeightTWK - iDivR, false, false, "roInterL_LRL");
                            m_rc.connect(einfuegeRasterL_10_Notbypass, einfuegeRasterL_4_R_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                            // As in the LRR branch, the bottom layout pins the extra pairs to row
                            // 0.
                            if (posT == PosY.posBottom) posHeightTWK_Top = 0;

                            // The pairs match the LRR ones: center root to posRightMax and posLeft
                            // root to posLeftMax, neither linked to the other elements.
                            Q_RasterObj_Base einfuegeRasterR_3_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posCenter, 0, true,
                                posT, posHeightTWK_Top, true, "roPseudoRoot3_LRL");

                            Q_RasterObj_Base einfuegeRasterR_4_Notbypass_LRL = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRightMax, 0, true,
                                posT, posHeightTWK_Top, false, false, "roInterR_LRL");
                            m_rc.connect(einfuegeRasterR_3_Notbypass, einfuegeRasterR_4_Notbypass_LRL, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_5_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posLeft, 1, true,
                                posT, posHeightTWK_Top, true, "roPseudoRoot4_LRL");

                            Q_RasterObj_Base einfuegeRasterR_6_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeftMax, 0, true,
                                posT, posHeightTWK_Top, false, false, "roInterL_LRL");
                            m_rc.connect(einfuegeRasterR_5_Notbypass, einfuegeRasterR_6_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            return;
                        }
                    }
                    break;
                #endregion ----------------
                
                
                

                #region GRAPHICS_ZwangsAbzweig_LRM
                // LRM stacks a right-hand and a left-hand T pair in column 1 on four consecutive
                // rows, with roT1_R always on posHeightTWK. At the bottom the right pair is drawn
                // first and the left pair sits at +2 and +3; otherwise the left pair at +2 and +1
                // is drawn first and the right pair continues at 0 and -1.
                case Hyg.LRM:

                    HelpString = "Hyg.LRM";
                    // At the bottom the offsets are iDivR=1, iDivL=1, iDiv=0, as in cases R and L.
                    if (posT == PosY.posBottom)
                    {
                        iDivR = 1; iDivL = 1;
                        iDiv = 0;

                        // roT1_R on the base row from the root, then roT2_R at posHeightTWK+1; in
                        // this layout roT2_R feeds roT1_L instead of the group element.
                        Q_RasterObj_Base einfuegeRasterR_1_TWK_1_Notbypass = m_rc.setRaster_T(imageST_TW_TWK, Medium.TWK, 0,
                            Angle.OBEN, PosX.posRight, 1, true,
                            posT, posHeightTWK, true, "roT1_R");
                        m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterR_1_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterR_2_TWK_1_Notbypass = m_rc.setRaster_T(imageST_TW_TWK2, Medium.TWK, 0,
                                Angle.OBEN, PosX.posRight, 1, true,
                                posT, posHeightTWK + iDivR, true, "roT2_R");
                        m_rc.connect(einfuegeRasterR_1_TWK_1_Notbypass, einfuegeRasterR_2_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // Right lower armature in column 2; the non-only-connection branch
                        // continues from it into the angle roAng1_R.
                        Q_RasterObj_Base einfuegeRasterR_4_TWK_2_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posRight, 2,
                            true,
                            posT, posHeightTWK, true, "roArm1_R");
                        m_rc.connect(einfuegeRasterR_1_TWK_1_Notbypass, einfuegeRasterR_4_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // Right upper armature end at posHeightTWK+1, fed from roT2_R.
                        Q_RasterObj_Base einfuegeRasterR_7_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posRight, 2, true,
                                posT, posHeightTWK + iDivR, true, "roArmOben1_R");
                        m_rc.connect(einfuegeRasterR_2_TWK_1_Notbypass, einfuegeRasterR_7_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // Only-connection right side: a lower row of armature, Abzweig end and
                        // Anschlussteil end in columns 2 to 4, with the upper armature end also
                        // linked to the Anschlussteil, as in case R.
                        if (m_propDataTW.m_bOnlyConnection)
                        {
                            Q_RasterObj_Base einfuegeRasterR_4_TWK_1_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posRight, 2, true,
                                posT, posHeightTWK, true, "roArm1_R");
                            m_rc.connect(einfuegeRasterR_1_TWK_1_Notbypass, einfuegeRasterR_4_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_6_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRight, 3, true,
                                posT, posHeightTWK, true, "roT4_R");
                            m_rc.connect(einfuegeRasterR_4_TWK_1_Notbypass, einfuegeRasterR_6_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_9_TWK_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRight, 4, true,
                                posT, posHeightTWK, false, "roInterX_R");
                            m_rc.connect(einfuegeRasterR_6_TWK_1_Notbypass, einfuegeRasterR_9_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_5_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.OBEN, PosX.posRight, 3, true,
                                posT, posHeightTWK + iDivR, false, "roArm2_R");
                            m_rc.connect(einfuegeRasterR_7_TWK_1_Notbypass, einfuegeRasterR_9_TWK_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        }
                        else
                        {
                            // Otherwise: a pseudo-root in column 3 on roT2_R's row with its own
                            // link to a posRightMax interface, and a lower row from roArm1_R
                            // through an angle in column 4 into an Abzweig T at PosY.posBottom,
                            // height 0, that ends at posRightMax.
                            Q_RasterObj_Base einfuegeRasterR_3_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                                Angle.RECHTS, PosX.posRight, 3, true,
                                posT, posHeightTWK + iDivR, true, "roPseudoRoot1_R");

                            Q_RasterObj_Base einfuegeRasterR_9_TWK_2_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.OBEN, PosX.posRight, 4, true,
                                posT, posHeightTWK, true, "roAng1_R");
                            m_rc.connect(einfuegeRasterR_4_TWK_2_Notbypass, einfuegeRasterR_9_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_10_Notbypass = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRight, 4, true,
                                PosY.posBottom, 0, false, "roT3_R");
                            m_rc.connect(einfuegeRasterR_9_TWK_2_Notbypass, einfuegeRasterL_10_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_5_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRightMax, 0, true,
                                PosY.posBottom, 0, false, false, "roInterR_R");
                            m_rc.connect(einfuegeRasterL_10_Notbypass, einfuegeRasterR_5_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // Both interfaces of this branch sit at posRightMax; the matching
                            // left-hand ones further down use posLeftMax.
                            Q_RasterObj_Base einfuegeRasterR_6_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                                Angle.LINKS, PosX.posRightMax, 0, true,
                                posT, posHeightTWK + iDivR, false, false, "roInterR_Oben_R");
                            m_rc.connect(einfuegeRasterR_3_Notbypass, einfuegeRasterR_6_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                        }
                        #region LRM_Notbypass_L
                        // Shifts the base by 2 for the left pair: with posHeightTWK 5 the left
                        // T-pieces land on rows 7 and 8, and the group element, placed earlier at
                        // 5+4, on row 9. The right-hand elements are already placed, so only the
                        // left side sees the shifted value.
                        posHeightTWK = posHeightTWK + 2;

                        // roT1_L is fed from roT2_R, so the T chain runs root, roT1_R, roT2_R,
                        // roT1_L, roT2_L, group element.
                        Q_RasterObj_Base einfuegeRasterL_1_TWK_1_Notbypass = m_rc.setRaster_T(imageST_TW_TWK, Medium.TWK, 0,
                            Angle.UNTEN, PosX.posRight, 1, true,
                            posT, posHeightTWK, true, "roT1_L");
                        m_rc.connect(einfuegeRasterR_2_TWK_1_Notbypass, einfuegeRasterL_1_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterL_2_TWK_1_Notbypass = m_rc.setRaster_T(imageST_TW_TWK2, Medium.TWK, 0,
                                Angle.UNTEN, PosX.posRight, 1, true,
                                posT, posHeightTWK + iDivR, true, "roT2_L");
                        m_rc.connect(einfuegeRasterL_1_TWK_1_Notbypass, einfuegeRasterL_2_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        // In the bottom LRM layout only the last T of the stack, roT2_L, is linked
                        // to the group element.
                        m_rc.connect(einfuegeRasterL_2_TWK_1_Notbypass, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // Left armatures use the center column 0, as in case L.
                        Q_RasterObj_Base einfuegeRasterL_7_TWK_1_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            posT, posHeightTWK, true, "roArm1_L");
                        m_rc.connect(einfuegeRasterL_1_TWK_1_Notbypass, einfuegeRasterL_7_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterL_8_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posCenter, 0, true,
                                posT, posHeightTWK + iDivR, true, "roArmOben1_L");
                        m_rc.connect(einfuegeRasterL_2_TWK_1_Notbypass, einfuegeRasterL_8_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // Only-connection left side: a lower row from roArm1_L through an Abzweig
                        // end in posLeft column 3 to an Anschlussteil end in posLeft column 4,
                        // which also receives the upper armature end; from the Abzweig end an
                        // angle leads to the posHeightTWK+1 row and ends at a TW_Rohr end in
                        // posLeft column 1.
                        if (m_propDataTW.m_bOnlyConnection)
                        {
                            Q_RasterObj_Base einfuegeRasterL_3_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 3, true,
                                posT, posHeightTWK, true, "roT4_L");
                            m_rc.connect(einfuegeRasterL_7_TWK_1_Notbypass, einfuegeRasterL_3_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_7_TWK_2_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posLeft, 4, true,
                                posT, posHeightTWK, false, "roInterX_L");
                            m_rc.connect(einfuegeRasterL_3_TWK_1_Notbypass, einfuegeRasterL_7_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_4_TWK_2_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 3, true,
                                posT, posHeightTWK + iDivR, false, "roAng1_L");
                            m_rc.connect(einfuegeRasterL_8_TWK_1_Notbypass, einfuegeRasterL_7_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                            m_rc.connect(einfuegeRasterL_3_TWK_1_Notbypass, einfuegeRasterL_4_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_5_TWK_2_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 1, true,
                                posT, posHeightTWK + iDivR, false, "roArm2_L");
                            m_rc.connect(einfuegeRasterL_4_TWK_2_Notbypass, einfuegeRasterL_5_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        }
                        else
                        {
                            // Otherwise: a root labelled roArmOben2_L in posLeft column 1 on
                            // roT2_L's row, linked to a posLeftMax interface, and a lower row from
                            // roArm1_L through an angle into an Abzweig T at PosY.posBottom,
                            // height 0, that ends at posLeftMax.
                            Q_RasterObj_Base einfuegeRasterL_6_TWK_1_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                                Angle.RECHTS, PosX.posLeft, 1, true,
                                posT, posHeightTWK + iDivR, true, "roArmOben2_L");

                            Q_RasterObj_Base einfuegeRasterL_4_TWK_3_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 4, true,
                                posT, posHeightTWK, true, "roAng1_L");
                            m_rc.connect(einfuegeRasterL_7_TWK_1_Notbypass, einfuegeRasterL_4_TWK_3_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_5_TWK_2_Notbypass = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 4, true,
                                PosY.posBottom, 0, false, "roT3_L");
                            m_rc.connect(einfuegeRasterL_4_TWK_3_Notbypass, einfuegeRasterL_5_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_7_TWK_1_NOBypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, iDivL,
                                Angle.LINKS, PosX.posLeftMax, 0, true,
                                posT, posHeightTWK + iDivR, false, false, "roInterR_Oben_L");
                            m_rc.connect(einfuegeRasterL_6_TWK_1_Notbypass, einfuegeRasterR_7_TWK_1_NOBypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                            Q_RasterObj_Base einfuegeRasterR_5_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeftMax, 0, true,
                                PosY.posBottom, 0, false, false, "roInterL_L");
                            m_rc.connect(einfuegeRasterL_5_TWK_2_Notbypass, einfuegeRasterR_5_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        }

                        #endregion LRM_Notbypass_L
                    }
                    else//is not posT bottom!!!!
                    {
                        // The first values are overwritten: only m_hygFlagTW equal to LRM reaches
                        // this case, so the test always holds, leaving iDivR=-1, iDivL=1 and
                        // iDiv=0.
                        iDivR = 1; iDivL = 0;
                        iDiv = 0;

                        if (m_hygFlagTW == Hyg.LRM)
                        {
                            iDivL = 1;
                            iDiv = 0;
                        }

                        iDivR = -1;

                        // The left pair is drawn first, two rows off the base: with posHeightTWK
                        // 5, roT1_L goes to row 7 and roT2_L to row 6; the right pair then takes
                        // rows 5 and 4, and the group element, placed at 5-2, is on row 3.
                        posHeightTWK = posHeightTWK + 2;

                        // In this layout roT1_L is the T connected directly from the root, and it
                        // gets 1 as its extra argument where the bottom layout passes 0.
                        Q_RasterObj_Base einfuegeRasterL_1_TWK_1_Notbypass = m_rc.setRaster_T(imageST_TW_TWK, Medium.TWK, 1,
                            Angle.UNTEN, PosX.posRight, 1, true,
                            posT, posHeightTWK, true, "roT1_L");
                        m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterL_1_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterL_2_TWK_1_Notbypass = m_rc.setRaster_T(imageST_TW_TWK2, Medium.TWK, 0,
                                Angle.UNTEN, PosX.posRight, 1, true,
                                posT, posHeightTWK + iDivR, true, "roT2_L");
                        m_rc.connect(einfuegeRasterL_1_TWK_1_Notbypass, einfuegeRasterL_2_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // Left upper armature end in the center column on roT2_L's row, fed from
                        // roT2_L.
                        Q_RasterObj_Base einfuegeRasterL_8_TWK_1_1_Notbypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posCenter, 0, true,
                                posT, posHeightTWK + iDivR, true, "roArmOben1_L");
                        m_rc.connect(einfuegeRasterL_2_TWK_1_Notbypass, einfuegeRasterL_8_TWK_1_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // The left lower armature gets iDivL, which is 1 here, both as its extra
                        // argument and on its connect call from roT1_L.
                        Q_RasterObj_Base einfuegeRasterL_4_TWK_2_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, iDivL,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            posT, posHeightTWK, true, "roArm1_L");
                        m_rc.connect(einfuegeRasterL_1_TWK_1_Notbypass, einfuegeRasterL_4_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, iDivL);

                        // The only-connection left side matches the bottom layout's, with its rows
                        // taken from the shifted base.
                        if (m_propDataTW.m_bOnlyConnection)
                        {

                            Q_RasterObj_Base einfuegeRasterL_6_1_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 3, true,
                                posT, posHeightTWK, true, "roT4_L");
                            m_rc.connect(einfuegeRasterL_4_TWK_2_Notbypass, einfuegeRasterL_6_1_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_9_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posLeft, 4, true,
                                posT, posHeightTWK, false, "roInterX_L");
                            m_rc.connect(einfuegeRasterL_6_1_TWK_1_Notbypass, einfuegeRasterL_9_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_5_TWK_1_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 3, true,
                                posT, posHeightTWK + iDivR, false, "roAng1_L");
                            m_rc.connect(einfuegeRasterL_8_TWK_1_1_Notbypass, einfuegeRasterL_9_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                            m_rc.connect(einfuegeRasterL_6_1_TWK_1_Notbypass, einfuegeRasterL_5_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_6_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeft, 1, true,
                                posT, posHeightTWK + iDivR, false, "roArm2_L");
                            m_rc.connect(einfuegeRasterL_5_TWK_1_Notbypass, einfuegeRasterL_6_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        }
                        else
                        {
                            // Otherwise the left lower row ends at a posLeftMax interface with
                            // extra argument 1, and a separate chain runs from a root in posLeft
                            // column 1 on roT2_L's row through two angles in column 4 to another
                            // posLeftMax interface.
                            Q_RasterObj_Base einfuegeRasterL_5_TWK_1_3_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1,
                                Angle.LINKS, PosX.posLeftMax, 0, true,
                                posT, posHeightTWK, false, false, "roInterL_L");
                            m_rc.connect(einfuegeRasterL_4_TWK_2_Notbypass, einfuegeRasterL_5_TWK_1_3_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_6_1_TWK_1_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posLeft, 1, true,
                                posT, posHeightTWK + iDivR, true, "roArmOben2_L");

                            Q_RasterObj_Base einfuegeRasterL_6_TWK_2_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.UNTEN, PosX.posLeft, 4, true,
                                posT, posHeightTWK + iDivR, true, "roAng1_L");
                            m_rc.connect(einfuegeRasterL_6_1_TWK_1_Notbypass, einfuegeRasterL_6_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            // posHeightTWK-2+iDivR takes back the shift and applies the -1 step:
                            // with an unshifted base of 5, the shifted base is 7, so this angle
                            // and its interface land on row 4, the row roT2_R will take.
                            Q_RasterObj_Base einfuegeRasterL_5_1_TWK_1_Notbypass = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.OBEN, PosX.posLeft, 4, true,
                                posT, posHeightTWK - 2 + iDivR, true, "roAng2_L");
                            m_rc.connect(einfuegeRasterL_6_TWK_2_Notbypass, einfuegeRasterL_5_1_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterL_6_1_TWK_2_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posLeftMax, 0, true,
                                posT, posHeightTWK - 2 + iDivR, false, false, "roInterR_Oben_L");
                            m_rc.connect(einfuegeRasterL_5_1_TWK_1_Notbypass, einfuegeRasterL_6_1_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        }

                        // Restores the unshifted base for the right pair; the left elements are
                        // already placed, so only the right side sees this value.
                        posHeightTWK = posHeightTWK - 2;
                        // roT1_R is fed from roT2_L, so the chain runs root, roT1_L, roT2_L,
                        // roT1_R, roT2_R, group element.
                        Q_RasterObj_Base einfuegeRasterR_1_TWK_1_Notbypass = m_rc.setRaster_T(imageST_TW_TWK, Medium.TWK, 0,
                            Angle.OBEN, PosX.posRight, 1, true,
                            posT, posHeightTWK, true, "roT1_R");
                        m_rc.connect(einfuegeRasterL_2_TWK_1_Notbypass, einfuegeRasterR_1_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterR_2_TWK_1_Notbypass = m_rc.setRaster_T(imageST_TW_TWK2, Medium.TWK, 0,
                                Angle.OBEN, PosX.posRight, 1, true,
                                posT, posHeightTWK + iDivR, true, "roT2_R");
                        m_rc.connect(einfuegeRasterR_1_TWK_1_Notbypass, einfuegeRasterR_2_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        // In the non-bottom LRM layout the group element hangs off roT2_R, the
                        // last T of the stack.
                        m_rc.connect(einfuegeRasterR_2_TWK_1_Notbypass, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // The right lower armature gets iDivL, which is 1 here, as its extra
                        // argument, while its connect call from roT1_R passes 0.
                        Q_RasterObj_Base einfuegeRasterR_4_TWK_1_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, iDivL,
                            Angle.RECHTS, PosX.posRight, 2, true,
                            posT, posHeightTWK, true, "roArm1_R");
                        m_rc.connect(einfuegeRasterR_1_TWK_1_Notbypass, einfuegeRasterR_4_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterR_7_TWK_1_Notbypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posRight, 2, true,
                                posT, posHeightTWK + iDivR, true, "roArmOben1_R");
                        m_rc.connect(einfuegeRasterR_2_TWK_1_Notbypass, einfuegeRasterR_7_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        // The only-connection right side repeats the bottom layout's right-hand
                        // wiring on the restored rows.
                        if (m_propDataTW.m_bOnlyConnection)
                        {
                            Q_RasterObj_Base einfuegeRasterR_4_TWK_1_3_3_Notbypass = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posRight, 2, true,
                                posT, posHeightTWK, true, "roArm1_R");
                            m_rc.connect(einfuegeRasterR_1_TWK_1_Notbypass, einfuegeRasterR_4_TWK_1_3_3_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_6_TWK_1_1_3_3_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Abzweig, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRight, 3, true,
                                posT, posHeightTWK, true, "roT4_R");
                            m_rc.connect(einfuegeRasterR_4_TWK_1_3_3_Notbypass, einfuegeRasterR_6_TWK_1_1_3_3_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_9_TWK_1_3_3_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRight, 4, true,
                                posT, posHeightTWK, false, "roInterX_R");
                            m_rc.connect(einfuegeRasterR_6_TWK_1_1_3_3_Notbypass, einfuegeRasterR_9_TWK_1_3_3_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_5_TWK_1_1_2_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Winkel, Medium.TWK, 0,
                                Angle.OBEN, PosX.posRight, 3, true,
                                posT, posHeightTWK + iDivR, false, "roArm2_R");
                            m_rc.connect(einfuegeRasterR_7_TWK_1_Notbypass, einfuegeRasterR_9_TWK_1_3_3_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        }
                        else
                        {
                            // Otherwise the right side gets a pseudo-root in column 3 on roT2_R's
                            // row linked to a posRightMax interface, and the lower armature ends
                            // at another posRightMax interface with extra argument 1; no Abzweig T
                            // at PosY.posBottom is drawn in this layout.
                            Q_RasterObj_Base einfuegeRasterR_3_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.RECHTS, PosX.posRight, 3, true,
                                posT, posHeightTWK + iDivR, true, "roPseudoRoot1_R");

                            Q_RasterObj_Base einfuegeRasterR_6_TWK_2_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1,
                                Angle.LINKS, PosX.posRightMax, 0, true,
                                posT, posHeightTWK, false, false, "roInterR_R");
                            m_rc.connect(einfuegeRasterR_4_TWK_1_Notbypass, einfuegeRasterR_6_TWK_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                            Q_RasterObj_Base einfuegeRasterR_6_1_TWK_1_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                Angle.LINKS, PosX.posRightMax, 0, true,
                                posT, posHeightTWK + iDivR, false, false, "roInterR_Oben_R");
                            m_rc.connect(einfuegeRasterR_3_Notbypass, einfuegeRasterR_6_1_TWK_1_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        }


                    }
                    // Every LRM path ends here; none of them returns early.
                    break;
                #endregion --------------------
                
                
                
	
                #region GRAPHICS_ARMATURE_SPUELUNG 
                // Case R_S places one Abzweig T oriented Angle.OBEN on the base row between the
                // root and the group element and leaves the remaining right-hand pieces to
                // BuildRightArmatureGroupTWK_HYG_SPUEL; it is also reached from LRR_S when
                // m_bOnlyConnection is set.
                case Hyg.R_S:
                    HelpString = "Hyg.R_S:";
                    Q_RasterObj_Base einfuegeRasterR_1_TWK_4 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK,
                    0, Angle.OBEN, PosX.posRight, 1, true,
                    posT, posHeightTWK, true);
                    m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterR_1_TWK_4, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(einfuegeRasterR_1_TWK_4, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    Q_RasterObj_Base einfuegeRasterR_2_TWK_4;
                    // When m_bLastTW is set, a TW_Unterbrechung armature in posRight column 2 is
                    // inserted after the T and the builder starts from it; otherwise the builder
                    // starts directly from the T.
                    if (m_bLastTW)
                    {
                        einfuegeRasterR_2_TWK_4 = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posRight, 2, true,
                            posT, posHeightTWK, true);
                        m_rc.connect(einfuegeRasterR_1_TWK_4, einfuegeRasterR_2_TWK_4, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    else einfuegeRasterR_2_TWK_4 = einfuegeRasterR_1_TWK_4;

                    // The builder receives the chosen start element together with posT and the
                    // unshifted base row; the S layouts apply no row offsets.
                    BuildRightArmatureGroupTWK_HYG_SPUEL(einfuegeRasterR_2_TWK_4, posT, posHeightTWK);
                    break;
                      
                // Left counterpart of R_S, also reached from LRL_S with m_bOnlyConnection: the T
                // is oriented Angle.UNTEN and the optional TW_Unterbrechung goes to the center
                // column 0.
                case Hyg.L_S:
                    HelpString = "HYG_L_S";
                    Q_RasterObj_Base einfuegeRasterL_1_TWK_2_2 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK,
                        0, Angle.UNTEN, PosX.posRight, 1, true,
                        posT, posHeightTWK, true);
                    m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterL_1_TWK_2_2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(einfuegeRasterL_1_TWK_2_2, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    Q_RasterObj_Base einfuegeRasterL_2_TWK_4;
                    if (m_bLastTW)
                    {
                        einfuegeRasterL_2_TWK_4 = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            posT, posHeightTWK, true);
                        m_rc.connect(einfuegeRasterL_1_TWK_2_2, einfuegeRasterL_2_TWK_4, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    else einfuegeRasterL_2_TWK_4 = einfuegeRasterL_1_TWK_2_2;

                    // The left builder continues from the T or from the TW_Unterbrechung element
                    // on the same base row.
                    BuildLeftArmatureGroupTWK_HYG_SPUEL(einfuegeRasterL_2_TWK_4, posT, posHeightTWK);
                    break;
                
                // LRM_S uses a single TW_Kreuz element instead of a T and hands it to both the
                // left and the right builder; no TW_Unterbrechung is inserted here, whatever
                // m_bLastTW is.
                case Hyg.LRM_S:
                    HelpString = "HYG_LRM_S";
                    Q_RasterObj_Base einfuegeRasterG_1_TWK = m_rc.setRaster_Cross(ImageSubType.TW_Kreuz, Medium.TWK,
                        0, Angle.UNTEN, PosX.posRight, 1, true,
                        posT, posHeightTWK, true);
                    m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterG_1_TWK, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(einfuegeRasterG_1_TWK, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    // The left builder runs before the right one, both starting from the same
                    // cross and the same base row.
                    BuildLeftArmatureGroupTWK_HYG_SPUEL(einfuegeRasterG_1_TWK, posT, posHeightTWK);
                    BuildRightArmatureGroupTWK_HYG_SPUEL(einfuegeRasterG_1_TWK, posT, posHeightTWK);
                    break;
                      
                // LRL_S, reached only without m_bOnlyConnection, draws its armature chain itself
                // instead of calling a builder: T, optional TW_Unterbrechung, armature end and
                // TW_Rohr end, a pseudo-root pair, and two further pseudo-root pairs. Its group
                // element is always the posNext interface, because LRL_S never compares below
                // itself.
                case Hyg.LRL_S:
                    HelpString = "Hyg.LRL_S:";
                    Q_RasterObj_Base einfuegeRasterL_1_Notbypass_1 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK,
                        0, Angle.UNTEN, PosX.posRight, 1, true,
                        posT, posHeightTWK, true, "roT1");
                    m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterL_1_Notbypass_1, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(einfuegeRasterL_1_Notbypass_1, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    Q_RasterObj_Base einfuegeRasterL_1_Notbypass_2;
                    // As in L_S, m_bLastTW inserts a TW_Unterbrechung in the center column,
                    // labelled roDivide; otherwise the chain continues straight from the T.
                    if (m_bLastTW)
                    {
                        einfuegeRasterL_1_Notbypass_2 = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            posT, posHeightTWK, true, "roDivide");
                        m_rc.connect(einfuegeRasterL_1_Notbypass_1, einfuegeRasterL_1_Notbypass_2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    else einfuegeRasterL_1_Notbypass_2 = einfuegeRasterL_1_Notbypass_1;

                    // The m_VAVTW armature end in posLeft column 1 is fed from the T or from
                    // roDivide, and a TW_Rohr end in posLeft column 2 follows it.
                    Q_RasterObj_Base einfuegeRasterL_3_Notbypass = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                        Angle.RECHTS, PosX.posLeft, 1, true,
                        posT, posHeightTWK, true, "roArm3");
                    m_rc.connect(einfuegeRasterL_1_Notbypass_2, einfuegeRasterL_3_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    Q_RasterObj_Base einfuegeRasterL_2_Notbypass = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posLeft, 2, true,
                            posT, posHeightTWK, true, "roArmOben1");
                    m_rc.connect(einfuegeRasterL_3_Notbypass, einfuegeRasterL_2_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    // Pseudo-root in posLeft column 3 on the base row, with 1 passed to it, to its
                    // posLeftMax interface and to their connect call; it is not linked to the
                    // armature chain.
                    Q_RasterObj_Base einfuegeRasterR_2_Notbypass_2 = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 1,
                        Angle.RECHTS, PosX.posLeft, 3, true,
                        posT, posHeightTWK, true, "roPseudoRoot1");

                    Q_RasterObj_Base einfuegeRasterR_2_Notbypass_22 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1,
                        Angle.LINKS, PosX.posLeftMax, 0, true,
                        posT, posHeightTWK, false, false, "roInterR_Oben");
                    m_rc.connect(einfuegeRasterR_2_Notbypass_2, einfuegeRasterR_2_Notbypass_22, ImageSubType.TW_Rohr, Medium.TWK, 1);


                    // The last two pairs go to PosY.posBottom row 0 at the bottom and to posT at
                    // posHeightTWK_Top otherwise; in both the center root leads to posLeftMax and
                    // the posRight root to posRightMax, the reverse pairing of LRR_S.
                    if (posT == PosY.posBottom)
                    {
                        Q_RasterObj_Base einfuegeRasterR_3_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            PosY.posBottom, 0, true, "roPseudoRoot3");

                        Q_RasterObj_Base einfuegeRasterR_4_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posLeftMax, 0, true,
                            PosY.posBottom, 0, false, false, "roInterR");
                        m_rc.connect(einfuegeRasterR_3_Notbypass, einfuegeRasterR_4_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterR_5_Notbypass = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                    Angle.RECHTS, PosX.posRight, 1, true,
                                    PosY.posBottom, 0, true, "roPseudoRoot4");

                        Q_RasterObj_Base einfuegeRasterR_6_Notbypass = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posRightMax, 0, true,
                            PosY.posBottom, 0, false, false, "roInterL");
                        m_rc.connect(einfuegeRasterR_5_Notbypass, einfuegeRasterR_6_Notbypass, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    else
                    {
                        // Same two pairs as the bottom branch, but on posHeightTWK_Top in the posT
                        // layout.
                        Q_RasterObj_Base einfuegeRasterR_3_Notbypass_2 = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            posT, posHeightTWK_Top, true, "roPseudoRoot3");

                        Q_RasterObj_Base einfuegeRasterR_4_Notbypass_2 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posLeftMax, 0, true,
                            posT, posHeightTWK_Top, false, false, "roInterR");
                        m_rc.connect(einfuegeRasterR_3_Notbypass_2, einfuegeRasterR_4_Notbypass_2, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterR_5_Notbypass_2 = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                    Angle.RECHTS, PosX.posRight, 1, true,
                                    posT, posHeightTWK_Top, true, "roPseudoRoot4");

                        Q_RasterObj_Base einfuegeRasterR_6_Notbypass_2 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posRightMax, 0, true,
                            posT, posHeightTWK_Top, false, false, "roInterL");
                        m_rc.connect(einfuegeRasterR_5_Notbypass_2, einfuegeRasterR_6_Notbypass_2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    break;
                      
                // LRR_S mirrors LRL_S on the right: T oriented Angle.OBEN, optional
                // TW_Unterbrechung in column 2, the m_VAVTW armature end in column 3, and a
                // pseudo-root in column 4 with extra argument 1 leading to posRightMax; no TW_Rohr
                // end piece follows the armature here.
                case Hyg.LRR_S:
                    HelpString = "Hyg.LRR_S";
                    Q_RasterObj_Base einfuegeRasterR_1_Notbypass_1 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK,
                    0, Angle.OBEN, PosX.posRight, 1, true,
                    posT, posHeightTWK, true);
                    m_rc.connect(einfuegeRasterRootTWK, einfuegeRasterR_1_Notbypass_1, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(einfuegeRasterR_1_Notbypass_1, einfuegeRasterGroupTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    Q_RasterObj_Base einfuegeRasterR_1_Notbypass_2;
                    // m_bLastTW inserts the TW_Unterbrechung in posRight column 2; otherwise the
                    // armature end is fed directly from the T.
                    if (m_bLastTW)
                    {
                        einfuegeRasterR_1_Notbypass_2 = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posRight, 2, true,
                            posT, posHeightTWK, true);
                        m_rc.connect(einfuegeRasterR_1_Notbypass_1, einfuegeRasterR_1_Notbypass_2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    else einfuegeRasterR_1_Notbypass_2 = einfuegeRasterR_1_Notbypass_1;

                    // Armature end in posRight column 3, fed from the T or from the
                    // TW_Unterbrechung element.
                    Q_RasterObj_Base einfuegeRasterR_3_Notbypass_1 = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_VAVTW, Medium.TWK, 0,
                        Angle.RECHTS, PosX.posRight, 3, true,
                        posT, posHeightTWK, true);
                    m_rc.connect(einfuegeRasterR_1_Notbypass_2, einfuegeRasterR_3_Notbypass_1, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    // Pseudo-root in posRight column 4 on the base row, not linked to the armature
                    // end; 1 goes to it, to its posRightMax interface and to their connect call.
                    Q_RasterObj_Base einfuegeRasterR_2_Notbypass_1 = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 1,
                        Angle.RECHTS, PosX.posRight, 4, true,
                        posT, posHeightTWK, true);

                    Q_RasterObj_Base einfuegeRasterR_2_Notbypass_11 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1,
                        Angle.LINKS, PosX.posRightMax, 0, true,
                        posT, posHeightTWK, false, false);
                    m_rc.connect(einfuegeRasterR_2_Notbypass_1, einfuegeRasterR_2_Notbypass_11, ImageSubType.TW_Rohr, Medium.TWK, 1);

                    // Closing pairs as in LRL_S but paired the other way round: center root to
                    // posRightMax and posLeft root to posLeftMax, at PosY.posBottom row 0 at the
                    // bottom or at posHeightTWK_Top otherwise.
                    if (posT == PosY.posBottom)
                    {
                        Q_RasterObj_Base einfuegeRasterR_3_Notbypass_0 = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            PosY.posBottom, 0, true);

                        Q_RasterObj_Base einfuegeRasterR_4_Notbypass_1 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posRightMax, 0, true,
                            PosY.posBottom, 0, false, false);
                        m_rc.connect(einfuegeRasterR_3_Notbypass_0, einfuegeRasterR_4_Notbypass_1, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterR_5_Notbypass_11 = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                    Angle.RECHTS, PosX.posLeft, 1, true,
                                    PosY.posBottom, 0, true);

                        Q_RasterObj_Base einfuegeRasterR_6_Notbypass_11 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posLeftMax, 0, true,
                            PosY.posBottom, 0, false, false);
                        m_rc.connect(einfuegeRasterR_5_Notbypass_11, einfuegeRasterR_6_Notbypass_11, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    else
                    {
                        // Non-bottom variant of the same pairs, placed with posT on
                        // posHeightTWK_Top instead of PosY.posBottom row 0.
                        Q_RasterObj_Base einfuegeRasterR_3_Notbypass_02 = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.RECHTS, PosX.posCenter, 0, true,
                            posT, posHeightTWK_Top, true);

                        Q_RasterObj_Base einfuegeRasterR_4_Notbypass_12 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posRightMax, 0, true,
                            posT, posHeightTWK_Top, false, false);
                        m_rc.connect(einfuegeRasterR_3_Notbypass_02, einfuegeRasterR_4_Notbypass_12, ImageSubType.TW_Rohr, Medium.TWK, 0);

                        Q_RasterObj_Base einfuegeRasterR_5_Notbypass_112 = m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 0,
                                    Angle.RECHTS, PosX.posLeft, 1, true,
                                    posT, posHeightTWK_Top, true);

                        Q_RasterObj_Base einfuegeRasterR_6_Notbypass_112 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0,
                            Angle.LINKS, PosX.posLeftMax, 0, true,
                            posT, posHeightTWK_Top, false, false);
                        m_rc.connect(einfuegeRasterR_5_Notbypass_112, einfuegeRasterR_6_Notbypass_112, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                    break;
                #endregion --------
            }
        }
    }
}
