/*
 * Builds armature groups of a schematic on a raster grid. Each builder places pieces (angles,
 * armatures, armature ends, T pieces, roots and interfaces) through m_rc, giving each a horizontal
 * slot, a column offset, a vertical anchor and a height. It then joins neighbouring pieces with
 * m_rc.connect, so that a pipe chain runs from a given knot object to interfaces at the edges.
 * Dispatcher methods pick a builder from m_propDataTW.m_Allocation and, for the TWW groups, also
 * from m_circFlag. Inside a builder, m_bOnlyConnection, m_bCircType, m_Access and m_hygFlagTW
 * choose whether the chain ends in an end piece, a single interface or a T feeding two interfaces.
 * Every method writes a label into HelpString before placing anything, and pieces are always
 * placed before connect is called on them.
 */
using Talrovel.ClassicPipeWork;
using Talrovel.Schemagenerator;

namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {
        /// <summary>
        /// Lays out the left-hand group for roKnot1 in one of two shapes chosen by posT. For
        /// PosY.posBottom the chain goes through an angle at posHeight1 to an armature at
        /// posHeight1 - 1; for any other posT the armature sits on the knot's own height. The chain
        /// then ends in an armature end (only-connection with a circulation type), a single
        /// interface (middle access), or a T or detour reaching the edge interfaces. posHeight1 is
        /// a by-value parameter, so the increments below do not reach the caller.
        /// </summary>
        private void BuildLeftArmatureGroupTWZ_HYG(Q_RasterObj_Base roKnot1, PosY posT, int posHeight1)
        {
            HelpString = "BuildLeftArmatureGroupTWZ_HYG";
            Q_RasterObj_Base roEb0, roEb1, roEb, roT1, roT2, roEb2,
                roAng, roArm, roAT, roAE;
            ImageSubType roVb;
            if (posT == PosY.posBottom)
            {
                roAng = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 2, true, posT, posHeight1, true, "roAng1");
                m_rc.connect(roKnot1, roAng, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                // The armature's sub-type comes from m_propDataTW.m_TWZ2 rather than a fixed
                // ImageSubType.
                roArm = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 2, true, posT, posHeight1 - 1, true);
                m_rc.connect(roAng, roArm, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                // Only-connection combined with any circulation type other than CircType.None ends
                // the chain in an armature end; every other combination runs to edge interfaces.
                if (m_propDataTW.m_bOnlyConnection && m_propDataTW.m_bCircType != CircType.None)
                {
                    // Compares enum order: any Hyg value declared after Hyg.R shifts the following
                    // angle and end by one. With posHeight1 = 8, the angle and end sit at 5, or at
                    // 6 after the increment, while the armature already placed at 7 keeps its
                    // height.
                    if (m_hygFlagTW > Hyg.R)
                    {
                        posHeight1++;
                    }
                    roAT = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeight1 - 3, true, "roAng2");
                    m_rc.connect(roArm, roAT, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    // The end piece is at column 3, next to the angle at column 2, on the same
                    // height as that angle.
                    roAE = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 3, true, posT, posHeight1 - 3, false);
                    m_rc.connect(roAT, roAE, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
                else
                {
                    // With middle access, the angle and the single interface are pinned to
                    // PosY.posBottom at height 2 instead of using posT and posHeight1.
                    if (m_propDataTW.m_Access == Access.accessMid)
                    {
                        roAT = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posBottom, 2, true, "roAng2");
                        m_rc.connect(roArm, roAT, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        // The interface lies at column 0 of PosX.posLeftMax and is connected from
                        // the angle, so the line ends at the left edge.
                        roEb0 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 2, false, false);
                        m_rc.connect(roAT, roEb0, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    }

                    else
                    {
                        // Otherwise a T at height 2 splits the line: one interface goes to
                        // PosX.posRightMax and one to PosX.posLeftMax, and both are connected from
                        // the T.
                        roT1 = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 2, true, PosY.posBottom, 2, false);
                        m_rc.connect(roArm, roT1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        roEb1 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 2, false, false);
                        m_rc.connect(roT1, roEb1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        roEb2 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 2, false, false);
                        m_rc.connect(roT1, roEb2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    }
                }
            }
            else
            {
                // For a non-bottom posT, the armature is connected to roKnot1 directly, with no
                // leading angle.
                if (m_propDataTW.m_bOnlyConnection && m_propDataTW.m_bCircType != CircType.None)
                {
                    roArm = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeight1, true);
                    m_rc.connect(roKnot1, roArm, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    // The same enum-order shift as in the bottom shape, applied after the armature
                    // is placed. With posHeight1 = 4, the armature is at 4, the column-6 angle at
                    // 4 and the end at 3; with a Hyg value after R, the angle moves to 5 and the
                    // end to 4.
                    if (m_hygFlagTW > Hyg.R)
                    {
                        posHeight1++;
                    }

                    roAT = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 6, true, posT, posHeight1, true, "roAng2");
                    m_rc.connect(roArm, roAT, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    roAE = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 6, true, posT, posHeight1 - 1, false);
                    m_rc.connect(roAT, roAE, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
                else
                {
                    // With middle access, the armature and its single interface share posT and
                    // posHeight1, and the interface is at PosX.posLeftMax.
                    if (m_propDataTW.m_Access == Access.accessMid)
                    {
                        roArm = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeight1, true);
                        m_rc.connect(roKnot1, roArm, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        roEb0 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight1, false, false);
                        m_rc.connect(roArm, roEb0, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    }
                    else
                    {
                        // For Hyg.LRL, LRL_S and LRR_S, the group is mirrored to the right unless
                        // both SpecialCase(0) and m_bTWWLeft are true. In that case control passes
                        // the Hyg.R test, which cannot match these flags, and lands in the final
                        // left-side layout.
                        if (m_hygFlagTW == Hyg.LRL || m_hygFlagTW == Hyg.LRL_S || (m_hygFlagTW == Hyg.LRR_S))
                        {
                            if (!SpecialCase(0) || !m_bTWWLeft)
                            {
                                // Sets the knot's Angle to Angle.OBEN before connecting it; this
                                // is the only assignment to a member of a parameter in these
                                // builders.
                                roKnot1.Angle = Angle.OBEN;
                                roVb = m_propDataTW.m_TWZ2;
                                // In the mirrored layout, the armature moves to PosX.posRight
                                // column 2 and the interface to PosX.posRightMax, both on
                                // posHeight1.
                                roArm = m_rc.setRaster_Armature(roVb, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 2, true, posT, posHeight1, true);

                                // Verbindung zwischen GW/THG und Armaturengruppe (eine gemeinsame Ausgangsanbindung für alle)
                                m_rc.connect(roKnot1, roArm, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                                roEb0 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                                m_rc.connect(roArm, roEb0, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                                // Returning here skips the layouts below, which would otherwise
                                // place a second armature for the same knot.
                                return;
                            }
                        }


                        // Hyg.R draws a detour. From the armature at column 2, the line goes to an
                        // angle at column 3, steps to posHeight1 - 1, crosses to PosX.posRight
                        // column 2, returns to posHeight1 and ends at the PosX.posRightMax
                        // interface. The variables roT1, roEb0, roEb2 and roEb all hold angle
                        // pieces here.
                        if (m_hygFlagTW == Hyg.R)
                        {
                            roVb = m_propDataTW.m_TWZ2;

                            // Anbindung an den THG in der Mitte
                            roArm = m_rc.setRaster_Armature(roVb, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeight1, true);
                            m_rc.connect(roKnot1, roArm, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                            // Verzweigung zum TWZ (Zirkulationsleitung unten)
                            roT1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 3, true, posT, posHeight1, true, "roAng2");
                            m_rc.connect(roArm, roT1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                            // Knick nach links
                            roEb0 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 3, true, posT, posHeight1 - 1, true, "roAng3");
                            m_rc.connect(roT1, roEb0, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                            // Knick nach oben
                            roEb2 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.OBEN, PosX.posRight, 2, true, posT, posHeight1 - 1, true, "roAng3");
                            m_rc.connect(roEb0, roEb2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                            // Endwinkel - 4. Winkel
                            roEb = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 2, true, posT, posHeight1, true, "roAng3");
                            m_rc.connect(roEb2, roEb, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                            // The interface shares posHeight1 with the last angle, so the detour
                            // is back on the armature's height before it reaches the right edge.
                            roEb1 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                            m_rc.connect(roEb, roEb1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                        }
                        else
                        {
                            // Default for the remaining Hyg flags, and for the special case that
                            // falls through: an armature at PosX.posLeft column 2 on posHeight1
                            // and one interface at PosX.posLeftMax.
                            roVb = m_propDataTW.m_TWZ2;
                            roArm = m_rc.setRaster_Armature(roVb, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeight1, true);

                            m_rc.connect(roKnot1, roArm, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                            roEb0 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight1, false, false);
                            m_rc.connect(roArm, roEb0, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches the TW group by m_propDataTW.m_Allocation. posHeightTop is passed only to the
        /// top builder, and any allocation other than bottom or top builds nothing.
        /// </summary>
        private void BuildRightArmatureGroupTW(Q_RasterObj_Base roKnot, PosY posT, int posHeight, int posHeightTop)
        {
            HelpString = "BuildRightArmatureGroupTW";
            switch (m_propDataTW.m_Allocation)
            {
                case Allocation.allocBottom:
                    BuildRightArmatureGroupTW_BT(roKnot, posT, posHeight);
                    return;
                case Allocation.allocTop:
                    BuildRightArmatureGroupTW_TP(roKnot, posT, posHeight, posHeightTop);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Dispatches the TWW group by allocation and then by m_circFlag. Circ.LRL and Circ.LRR go
        /// to the same builders that BuildLeftArmatureGroupTWW uses, so for those flags the side is
        /// set by the flag, not by which dispatcher is called. Only the default case is
        /// right-specific, and an allocation other than bottom or top builds nothing.
        /// </summary>
        private void BuildRightArmatureGroupTWW(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTWW";
            switch (m_propDataTW.m_Allocation)
            {
                case Allocation.allocBottom:
                    switch (m_circFlag)
                    {
                        case Circ.LRL:
                            BuildArmatureGroupTWW_BT_LRL(roKnot, posT, posHeight);
                            break;
                        case Circ.LRR:
                            BuildArmatureGroupTWW_BT_LRR(roKnot, posT, posHeight);
                            break;
                        default:
                            BuildRightArmatureGroupTWW_BT(roKnot, posT, posHeight);
                            break;
                    } break;
                case Allocation.allocTop:
                    switch (m_circFlag)
                    {
                        case Circ.LRL:
                            BuildArmatureGroupTWW_TP_LRL(roKnot, posT, posHeight);
                            break;
                        case Circ.LRR:
                            BuildArmatureGroupTWW_TP_LRR(roKnot, posT, posHeight);
                            break;
                        default:
                            BuildRightArmatureGroupTWW_TP(roKnot, posT, posHeight);
                            break;
                    } break;
            }
        }
        /// <summary>
        /// Same allocation dispatch as BuildRightArmatureGroupTW, for the TWZ group, without a
        /// separate top height.
        /// </summary>
        private void BuildRightArmatureGroupTWZ(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTWZ";
            switch (m_propDataTW.m_Allocation)
            {
                case Allocation.allocBottom:
                    BuildRightArmatureGroupTWZ_BT(roKnot, posT, posHeight);
                    return;
                case Allocation.allocTop:
                    BuildRightArmatureGroupTWZ_TP(roKnot, posT, posHeight);
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Left-side counterpart of BuildRightArmatureGroupTW, with the same allocation rule and
        /// the same use of posHeightTop.
        /// </summary>
        private void BuildLeftArmatureGroupTW(Q_RasterObj_Base roKnot, PosY posT, int posHeight, int posHeightTop)
        {
            HelpString = "BuildLeftArmatureGroupTW";
            switch (m_propDataTW.m_Allocation)
            {
                case Allocation.allocBottom:
                    BuildLeftArmatureGroupTW_BT(roKnot, posT, posHeight);
                    return;
                case Allocation.allocTop:
                    BuildLeftArmatureGroupTW_TP(roKnot, posT, posHeight, posHeightTop);
                    return;
                default:
                    return;
            }
        }
        /// <summary>
        /// Left-side counterpart of BuildRightArmatureGroupTWW. LRL and LRR map to the shared
        /// builders, and only the default case calls the left-specific bottom or top builder.
        /// </summary>
        private void BuildLeftArmatureGroupTWW(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildLeftArmatureGroupTWW";
            switch (m_propDataTW.m_Allocation)
            {
                case Allocation.allocBottom:
                    switch (m_circFlag)
                    {
                        case Circ.LRL:
                            BuildArmatureGroupTWW_BT_LRL(roKnot, posT, posHeight);
                            break;
                        case Circ.LRR:
                            BuildArmatureGroupTWW_BT_LRR(roKnot, posT, posHeight);
                            break;
                        default:
                            BuildLeftArmatureGroupTWW_BT(roKnot, posT, posHeight);
                            break;
                    } break;
                case Allocation.allocTop:
                    switch (m_circFlag)
                    {
                        case Circ.LRL:
                            BuildArmatureGroupTWW_TP_LRL(roKnot, posT, posHeight);
                            break;
                        case Circ.LRR:
                            BuildArmatureGroupTWW_TP_LRR(roKnot, posT, posHeight);
                            break;
                        default:
                            BuildLeftArmatureGroupTWW_TP(roKnot, posT, posHeight);
                            break;
                    } break;
            }
        }
        /// <summary>
        /// Left-side counterpart of BuildRightArmatureGroupTWZ; an unmatched allocation builds
        /// nothing.
        /// </summary>
        private void BuildLeftArmatureGroupTWZ(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildLeftArmatureGroupTWZ";
            switch (m_propDataTW.m_Allocation)
            {
                case Allocation.allocBottom:
                    BuildLeftArmatureGroupTWZ_BT(roKnot, posT, posHeight);
                    return;
                case Allocation.allocTop:
                    BuildLeftArmatureGroupTWZ_TP(roKnot, posT, posHeight);
                    return;
                default:
                    return;
            }
        }
        
        /// <summary>
        /// Builds the bottom-allocated TW group on the right. An angle sits at posHeight, and
        /// armatures from m_TW1, m_TW2 and m_TW3 stack at posHeight - 1, - 2 and - 3 in column 4,
        /// all anchored to PosY.posBottom. The tail then depends on the only-connection and access
        /// settings.
        /// </summary>
        private void BuildRightArmatureGroupTW_BT(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTW_BT";
            Q_RasterObj_Base roMT, roEb0, roEb1, roEb2;
            Q_RasterObj_Base roAng = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posBottom, posHeight, true, "roAng1");
            m_rc.connect(roKnot, roAng, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // Each armature is connected to the piece placed just before it, so the connect order
            // follows the stack from the knot through decreasing heights.
            Q_RasterObj_Base roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TW1, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posBottom, posHeight - 1, true);
            m_rc.connect(roAng, roArm1, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Base roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TW2, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posBottom, posHeight - 2, true);
            m_rc.connect(roArm1, roArm2, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Base roRS1 = m_rc.setRaster_Armature(m_propDataTW.m_TW3, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posBottom, posHeight - 3, true);
            m_rc.connect(roArm2, roRS1, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // The armature end is at fixed height 3. With posHeight = 7, the pieces fill heights
            // 7, 6, 5, 4 and 3 in one column with no gap.
            if (m_propDataTW.m_bOnlyConnection)
            {
                Q_RasterObj_Base roAE = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posBottom, 3, false);
                m_rc.connect(roRS1, roAE, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else
            {
                // Without only-connection the line reaches height 0. With middle access it ends in
                // a down-facing angle and one interface at PosX.posRightMax.
                if (m_propDataTW.m_Access == Access.accessMid)
                {
                    roMT = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 4, true, PosY.posBottom, 0, true, "roAng2");
                    m_rc.connect(roRS1, roMT, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    roEb0 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 0, false, false);
                    m_rc.connect(roMT, roEb0, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
                else
                {
                    // Otherwise a T with Angle.LINKS is connected from the third armature, and
                    // both edge interfaces are connected from the T, not from each other.
                    roMT = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 4, true, PosY.posBottom, 0, false);
                    m_rc.connect(roRS1, roMT, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    roEb1 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 0, false, false);
                    m_rc.connect(roMT, roEb1, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    roEb2 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 0, false, false);
                    m_rc.connect(roMT, roEb2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
            }
        }
        /// <summary>
        /// Builds the bottom-allocated TWW group on the right in column 3 at fixed heights on
        /// PosY.posBottom: the angle at 9 and armatures m_TWW1, m_TWW2 and m_TWW3 at 7, 6 and 5.
        /// </summary>
        private void BuildRightArmatureGroupTWW_BT(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTWW_BT";
            Q_RasterObj_Base roMT, roEb0, roEb1;
            Q_RasterObj_Base roAng = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, PosY.posBottom, 9, true, "roAng1");
            m_rc.connect(roKnot, roAng, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            
            Q_RasterObj_Base roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, PosY.posBottom, 7, true);
            m_rc.connect(roAng, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, PosY.posBottom, 6, true);
            m_rc.connect(roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, PosY.posBottom, 5, true);
            m_rc.connect(roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            if (m_propDataTW.m_bOnlyConnection)
            {
                // For CircType.FlatConnected, an extra circulation armature at height 4 sits
                // between the third armature and the end at height 3. For any other type, the end
                // at 3 connects straight to the armature at 5.
                if (m_propDataTW.m_bCircType == CircType.FlatConnected)
                {
                    Q_RasterObj_Base roAC = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 3,
                        true, PosY.posBottom, 4, true);
                    m_rc.connect(roArm3, roAC, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    Q_RasterObj_Base roAE = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3,
                            true, PosY.posBottom, 3, false);
                    m_rc.connect(roAC, roAE, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
                else
                {
                    Q_RasterObj_Base roAE = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3,
                     true, PosY.posBottom, 3, false);
                    m_rc.connect(roArm3, roAE, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }
            else
            {
                // Without only-connection the line reaches height 1. It ends in one right
                // interface for middle access, or in a T with right and left interfaces otherwise.
                if (m_propDataTW.m_Access == Access.accessMid)
                {
                    roMT = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 3, true, PosY.posBottom, 1, true, "roAng2");
                    m_rc.connect(roArm3, roMT, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    roEb0 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                    m_rc.connect(roMT, roEb0, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
                else
                {
                    // Same T split as in the TW bottom group, but at height 1 and in column 3.
                    roMT = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, PosY.posBottom, 1, false);
                    m_rc.connect(roArm3, roMT, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    roEb0 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                    m_rc.connect(roMT, roEb0, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    roEb1 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                    m_rc.connect(roMT, roEb1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }
        }

        /// <summary>
        /// With only-connection this uses the plain right bottom TWW layout. Otherwise it builds
        /// four chains, none connected to another. First, the knot joins an armature end from
        /// m_TWW1 at posHeight. Second, a root from m_TWW2 runs through the m_TWW3 armature to the
        /// PosX.posRightMax interface, passing 1 in the argument after the medium where the other
        /// chains pass 0. Third and fourth, two plain roots at bottom height 1 run from
        /// PosX.posCenter to the right edge and from PosX.posLeft column 1 to the left edge.
        /// </summary>
        private void BuildArmatureGroupTWW_BT_LRR(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTWW_BT_LRR";
            if (m_propDataTW.m_bOnlyConnection)
            {
                BuildRightArmatureGroupTWW_BT(roKnot, posT, posHeight);
            }
            else
            {
                // The armature end takes posT and posHeight from the caller, so it follows the
                // knot's position.
                Q_RasterObj_Base roRS = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 2, true, posT, posHeight, true);
                m_rc.connect(roKnot, roRS, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                // The m_TWW2 piece is placed as a root at column 3, beside the end at column 2, so
                // this chain starts afresh instead of continuing from roRS.
                Q_RasterObj_Base roT1 = m_rc.setRaster_Root(m_propDataTW.m_TWW2, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 3, true, posT, posHeight, true);
                Q_RasterObj_Base roARH = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 4, true, posT, posHeight, true);
                m_rc.connect(roT1, roARH, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                Q_RasterObj_Base roEb1 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight, false, false);
                m_rc.connect(roARH, roEb1, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                // Both plain runs are anchored to PosY.posBottom at height 1 whatever posT is, and
                // each consists only of a root connected to one interface.
                Q_RasterObj_Base roR1 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posBottom, 1, true);
                Q_RasterObj_Base roEb = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                m_rc.connect(roR1, roEb, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Base roR2 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posBottom, 1, true);
                Q_RasterObj_Base roEb2 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                m_rc.connect(roR2, roEb2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
        }

        /// <summary>
        /// With only-connection this delegates to the left bottom TWW layout. Otherwise it builds
        /// the same four chains as BuildArmatureGroupTWW_BT_LRR, mirrored to PosX.posLeft. The
        /// m_TWW1, m_TWW2 and m_TWW3 pieces sit on PosY.posBottom at fixed height 9, and that
        /// chain's interface is at PosX.posLeftMax. The two height-1 runs are identical to the
        /// right-hand version.
        /// </summary>
        private void BuildArmatureGroupTWW_BT_LRL(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTWW_BT_LRL";
            if (m_propDataTW.m_bOnlyConnection)
            {
                BuildLeftArmatureGroupTWW_BT(roKnot, posT, posHeight);
                return;
            }
            else
            {
                Q_RasterObj_Base roRS = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posBottom, 9, true);
                m_rc.connect(roKnot, roRS, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                Q_RasterObj_Base roT1 = m_rc.setRaster_Root(m_propDataTW.m_TWW2, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 3, true, PosY.posBottom, 9, true);
                Q_RasterObj_Base roARH = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 4, true, PosY.posBottom, 9, true);
                m_rc.connect(roT1, roARH, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                Q_RasterObj_Base roEb1 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 9, false, false);
                m_rc.connect(roARH, roEb1, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                Q_RasterObj_Base roR1 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posBottom, 1, true);
                Q_RasterObj_Base roEb = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false, false);
                m_rc.connect(roR1, roEb, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Base roR2 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posBottom, 1, true);
                Q_RasterObj_Base roEb2 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false, false);
                m_rc.connect(roR2, roEb2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
        }

        /// <summary>
        /// Top-allocated counterpart of BuildArmatureGroupTWW_BT_LRR. The knot chain and the second
        /// chain are built the same way from posT and posHeight, while the two plain
        /// root-to-interface runs move to PosY.posTop at height 2. With only-connection it
        /// delegates to the right top TWW layout.
        /// </summary>
        private void BuildArmatureGroupTWW_TP_LRR(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTWW_TP_LRR";
            if (m_propDataTW.m_bOnlyConnection)
            {
                BuildRightArmatureGroupTWW_TP(roKnot, posT, posHeight);
            }
            else
            {
                Q_RasterObj_Base roRS = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 2, true, posT, posHeight, true);
                m_rc.connect(roKnot, roRS, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                Q_RasterObj_Base roT1 = m_rc.setRaster_Root(m_propDataTW.m_TWW2, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 3, true, posT, posHeight, true);
                Q_RasterObj_Base roARH = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 4, true, posT, posHeight, true);
                m_rc.connect(roT1, roARH, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                Q_RasterObj_Base roEb1 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight, false, false);
                m_rc.connect(roARH, roEb1, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                // As in the bottom version, the centre root feeds the right edge and the left root
                // at column 1 feeds the left edge, now at height 2.
                Q_RasterObj_Base roR1 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posTop, 2, true);
                Q_RasterObj_Base roEb = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 2, false, false);
                m_rc.connect(roR1, roEb, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Base roR2 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posTop, 2, true);
                Q_RasterObj_Base roEb2 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 2, false, false);
                m_rc.connect(roR2, roEb2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
        }
    }
    
}
