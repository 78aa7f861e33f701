/*
 * Builds a grid layout of pipe and fitting symbols for a strand block. Objects are placed into the
 * shared container m_rc with setRaster_* calls, and pairs are then linked with connect, each link
 * tagged with a pipe image subtype and a medium. AS0R computes outlet positions and minimum widths
 * and may stop there; otherwise it replaces m_rc with a new container and draws the TW and TWW
 * branches, plus a TWZ branch for some circulation types. The three BuildLeftArmatureGroup*_TP
 * methods each extend the current m_rc from a given node: first a chain of armatures taken from
 * m_propDataTW, then an ending chosen by m_Access, m_bOnlyConnection and m_bCircType. A placement
 * must happen before any connect call that uses its result.
 */
using System.Windows.Forms;

namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {
        /// <summary>
        /// Extends m_rc from roKnot with the left group on medium TWK, so roKnot must already be
        /// placed in m_rc. posT and posHeight give the vertical reference for the armature row.
        /// posHeightTWK_Top is the top row used only by the T-piece ending.
        /// </summary>
        private void BuildLeftArmatureGroupTW_TP(Q_RasterObj_Base roKnot, PosY posT, int posHeight, int posHeightTWK_Top)
        {
            // Records this builder's name in HelpString before any placement.
            HelpString = "BuildLeftArmatureGroupTW_TP";

            // Holders for the ending pieces; which of them gets assigned depends on the branch
            // taken below.
            Q_RasterObj_Base ro1;
            Q_RasterObj_Base ro2;

            // Armatures from m_TW1, m_TW2 and m_TW3 sit at positions 2, 3 and 4 on the same row
            // and are chained in that order, starting at roKnot. Each connect needs both of its
            // ends already placed.
            Q_RasterObj_Base roTW1 = m_rc.setRaster_Armature(m_propDataTW.m_TW1, Medium.TWK,0, Angle.RECHTS,PosX.posLeft, 2, true, posT, posHeight, true);
            m_rc.connect(roKnot, roTW1, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Base roTW2 = m_rc.setRaster_Armature(m_propDataTW.m_TW2, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, 3, true, posT, posHeight, true);
            m_rc.connect(roTW1, roTW2, ImageSubType.TW_Rohr,Medium.TWK, 0);

            Q_RasterObj_Base roTW3 = m_rc.setRaster_Armature(m_propDataTW.m_TW3, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, 4, true, posT, posHeight, true);
            m_rc.connect(roTW2, roTW3, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // Holds the angle in the bottom/top case and is later reused for the left interface.
            Q_RasterObj_Base roTW_Winkel;
            // accessMid keeps the run horizontal with no angle; any other access value turns the
            // run downward first.
            if (m_propDataTW.m_Access == Access.accessMid)
            {
                if (m_propDataTW.m_bOnlyConnection)
                {
                    // With only a connection, an end piece at position 6 on the armature row
                    // follows the third armature directly.
                    ro2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, 6, true, posT, posHeight, false);
                    m_rc.connect(roTW3, ro2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
                else
                {
                    // Otherwise the run leaves through an interface at the far left edge, on the
                    // fixed top row 3.
                    roTW_Winkel = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 3, false, false);
                    m_rc.connect(roTW3, roTW_Winkel, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
            }
            else    // unten oder oben
            {
                // An angle at position 5 turns the run downward after the third armature, and both
                // endings below start from it.
                roTW_Winkel = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posLeft, 5, true, posT, posHeight, true, "roAng1");
                m_rc.connect(roTW3, roTW_Winkel, ImageSubType.TW_Rohr, Medium.TWK, 0);
                if (m_propDataTW.m_bOnlyConnection)
                {
                    // With only a connection, an end piece at position 5, top row 2, follows the
                    // angle directly.
                    ro2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.UNTEN, PosX.posLeft, 5, true, PosY.posTop, 2, false);
                    m_rc.connect(roTW_Winkel, ro2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
                else
                {
                    // Otherwise a T piece on top row posHeightTWK_Top splits the run into two
                    // interfaces on that same row, one at the far right edge and one at the far
                    // left edge. Both are linked from the T, so the T must be placed first.
                    ro1 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, 5, true, PosY.posTop, posHeightTWK_Top, false);
                    m_rc.connect(roTW_Winkel, ro1, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    ro2 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, posHeightTWK_Top, false, false);
                    m_rc.connect(ro1, ro2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    // Overwriting roTW_Winkel here is fine because the angle it held was already
                    // linked to the T above.
                    roTW_Winkel = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, posHeightTWK_Top, false, false);
                    m_rc.connect(ro1, roTW_Winkel, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
            }
        }

        /// <summary>
        /// TWW version of the left group. It differs in three ways: a circulation armature is
        /// inserted when m_bCircType is FlatConnected, the downward angle sits at position 6, and
        /// the T piece uses the fixed top row 2 instead of a caller-supplied row.
        /// </summary>
        private void BuildLeftArmatureGroupTWW_TP(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildLeftArmatureGroupTWW_TP";

            Q_RasterObj_Base ro1;
            Q_RasterObj_Base ro2;

            // Armatures from m_TWW1, m_TWW2 and m_TWW3 sit at positions 2, 3 and 4, chained from
            // roKnot in that order.
            Q_RasterObj_Base roTWW1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW,0, Angle.RECHTS,PosX.posLeft, 2, true, posT, posHeight, true);
            m_rc.connect(roKnot, roTWW1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roTWW2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 3, true, posT, posHeight, true);
            m_rc.connect(roTWW1, roTWW2, ImageSubType.TWW_Rohr,Medium.TWW, 0);

            Q_RasterObj_Base roTWW3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 4, true, posT, posHeight, true);
            m_rc.connect(roTWW2, roTWW3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roTWW_Winkel;
            if (m_propDataTW.m_Access == Access.accessMid)
            {
                if (m_propDataTW.m_bOnlyConnection)
                {
                    // For FlatConnected, a circulation connection armature at position 5 sits
                    // between the third armature and the end at position 6. Any other circulation
                    // type puts the end directly after the third armature.
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected)
                    {
                        // roTWW1 is reused for the circulation armature; the first armature was
                        // already linked above, so its reference is no longer needed.
                        roTWW1 = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 5, true, posT, posHeight, true);
                        m_rc.connect(roTWW3, roTWW1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        ro2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 6, true, posT, posHeight, false);
                        m_rc.connect(roTWW1, ro2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                    else
                    {
                        ro2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 6, true, posT, posHeight, false);
                        m_rc.connect(roTWW3, ro2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    }
                }
                else
                {
                    // The interface at the far left edge stays on the armature row posT/posHeight,
                    // whereas the TW group puts it on top row 3.
                    roTWW_Winkel = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight, false, false);
                    m_rc.connect(roTWW3, roTWW_Winkel, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }
            else    //unten oder oben
            {
                // The downward angle is at position 6, one position further than in the TW group.
                roTWW_Winkel = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 6, true, posT, posHeight, true, "roAng1");
                m_rc.connect(roTWW3, roTWW_Winkel, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                if (m_propDataTW.m_bOnlyConnection)
                {
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected)
                    {
                        // FlatConnected again inserts the circulation armature, here on top row 3,
                        // above the end piece on top row 2; both sit at position 6 and are chained
                        // angle, armature, end.
                        roTWW1 = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 6, true, PosY.posTop, 3, true);
                        m_rc.connect(roTWW_Winkel, roTWW1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        ro2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 6, true, PosY.posTop, 2, false);
                        m_rc.connect(roTWW1, ro2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                    else
                    {
                        ro2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 6, true, PosY.posTop, 2, false);
                        m_rc.connect(roTWW_Winkel, ro2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                }
                else
                {
                    // The T piece sits on the fixed top row 2, feeding interfaces at both edges on
                    // the same row; the angle reference is overwritten only after it has been
                    // linked.
                    ro1 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 6, true, PosY.posTop, 2, false);
                    m_rc.connect(roTWW_Winkel, ro1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    ro2 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 2, false, false);
                    m_rc.connect(ro1, ro2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    roTWW_Winkel = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 2, false, false);
                    m_rc.connect(ro1, roTWW_Winkel, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }
        }

        /// <summary>
        /// TWZ version of the left group. Only one armature, m_TWZ2 at position 3, is linked from
        /// roKnot. The circulation endings need both m_bOnlyConnection and a circulation type other
        /// than None. With only a connection but CircType.None, the method takes the interface or
        /// T-piece ending instead.
        /// </summary>
        private void BuildLeftArmatureGroupTWZ_TP(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildLeftArmatureGroupTWZ_TP";

            Q_RasterObj_Base ro1;
            Q_RasterObj_Base ro2;

            Q_RasterObj_Base roTWZ2 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 3, true, posT, posHeight, true);
            m_rc.connect(roKnot, roTWZ2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

            Q_RasterObj_Base roTWZ_Winkel;
            if (m_propDataTW.m_Access == Access.accessMid)
            {
                if (m_propDataTW.m_bOnlyConnection && m_propDataTW.m_bCircType != CircType.None)
                {
                    // An angle turning LINKS at position 5 is followed by the circulation end one
                    // row further. For example, posHeight 2 puts the angle on row 2 and the end on
                    // row 3.
                    ro1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 5, true, posT, posHeight, true, "roAng2");
                    m_rc.connect(roTWZ2, ro1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    ro2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 5, true, posT, posHeight+1, false);
                    m_rc.connect(ro1, ro2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
                else
                {
                    // Otherwise the run ends in an interface at the far left edge on top row 1.
                    roTWZ_Winkel = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 1, false, false);
                    m_rc.connect(roTWZ2, roTWZ_Winkel, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
            }
            else    //unten oder oben
            {
                // The downward angle is at position 7, beyond the TW (5) and TWW (6) angles.
                roTWZ_Winkel = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 7, true, posT, posHeight, true, "roAng1");
                m_rc.connect(roTWZ2, roTWZ_Winkel, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                if (m_propDataTW.m_bOnlyConnection && m_propDataTW.m_bCircType != CircType.None)
                {
                    // A second angle at position 7, top row 3, turns LINKS, and the circulation
                    // end sits at position 6 on the same top row 3.
                    ro1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 7, true, PosY.posTop, 3, true, "roAng2");
                    m_rc.connect(roTWZ_Winkel, ro1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    ro2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 6, true, PosY.posTop, 3, false);
                    m_rc.connect(ro1, ro2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
                else
                {
                    // The T piece is on top row 1, with interfaces at both edges on that row. TWZ
                    // uses row 1 here, TWW row 2, and TW the caller's posHeightTWK_Top.
                    ro1 = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 7, true, PosY.posTop, 1, false);
                    m_rc.connect(roTWZ_Winkel, ro1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    ro2 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 1, false, false);
                    m_rc.connect(ro1, ro2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    roTWZ_Winkel = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 1, false, false);
                    m_rc.connect(ro1, roTWZ_Winkel, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
            }
        }

        #region Methoden von QuaderStrand (hier neu geschrieben)
        /// <summary>
        /// Computes outlet positions and minimum widths, then either stops or rebuilds m_rc from
        /// scratch. The rebuild draws a floor line and vertical risers for TW, TWW and optionally
        /// TWZ; each riser tees into a horizontal run that ends at column 7 on the right side.
        /// </summary>
        private void AS0R()
        {
            PosY posLeftHSang;
            int posHeight;
            int posW;
            int posWM;
            int posWMM;
            int roC_MidWidth;

            // CalcOutLetPosition fills six out values from m_propDataTW, using the flags
            // m_hygFlagTW and m_hygFlagTWW.
            m_propDataTW.CalcOutLetPosition(out posLeftHSang, out posHeight, out posW, out posWM, out posWMM, out roC_MidWidth, m_hygFlagTW, m_hygFlagTWW);

            // Minimum widths are set before the early return, so a width-only pass still records
            // them.
            setQuderMinWidthsStd();

            // When this flag is set, the method ends after the width step and m_rc is neither
            // replaced nor drawn.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
            {
                return;
            }

            #region As1

            HelpString = "AS1R()";

            #region BuildAS1RQuader

            // A new container replaces any previous m_rc, sized from m_nQuaderHeight, m_nWidthL
            // and m_nWidthR. Every later placement goes into it.
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            //Rohdecke
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            #region TW-Abzweig

            // STD_WIDTH2 is the top row (2) of the TW horizontal run, and STD_WIDTH3 is the column
            // (3) of its first circulation T piece.
            const int STD_WIDTH2 = 2;  // TW wird 2 Raster nach unten gesetzt
            const int STD_WIDTH3 = 3;

            // The TW riser is built at posRight column 1: an interface at bottom row 0, an
            // interface at the next row 1, and a T at top row 2. These are linked bottom to T to
            // next only at the end of this region.
            Q_RasterObj_Base roTW_20 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, 0, true, false);
            Q_RasterObj_Base roTW_21 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posNext, 1, true, false);
            Q_RasterObj_Base roTW_11 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posTop, STD_WIDTH2, true);

            Q_RasterObj_Base roTW_12;
            // m_bLastTW inserts an interruption armature at column 2 after the T. Otherwise
            // roTW_12 aliases the T itself, so the horizontal run starts straight from it.
            if(m_bLastTW)
            { 
                roTW_12 = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posTop, STD_WIDTH2, true);
                m_rc.connect(roTW_11, roTW_12, ImageSubType.TW_Rohr,Medium.TWK, 0);
            }
            else
            {
                roTW_12 = roTW_11;
            }

            ImageSubType typTW, typTWZ;
            // Only the TW pair depends on m_bDynamicStroemungsteilerTW; the TWW pair below always
            // uses the dyn types.
            if (m_propDataTW.m_bDynamicStroemungsteilerTW)
            {
                typTW = ImageSubType.TW_ZwangsAbzweig_dyn3;
                typTWZ = ImageSubType.TW_ZwangsAbzweig_dyn2;
            }
            else
            {
                typTW = ImageSubType.TW_ZwangsAbzweig3;
                typTWZ = ImageSubType.TW_ZwangsAbzweig2;
            }

            // The outgoing end at column 7 is placed before the branch, so both paths can link
            // into it.
            Q_RasterObj_Base roTW_12Out = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, STD_WIDTH2, true);

            // With m_bUseCircTW, two T pieces at columns 3 and 3+1=4 on row 2 sit in the run,
            // giving roTW_12 to roTW1 to roTW2 to roTW_12Out.
            if (m_propDataTW.m_bUseCircTW)
            {
                Q_RasterObj_Base roTW1 = m_rc.setRaster_T(typTW, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, STD_WIDTH3, true, PosY.posTop, STD_WIDTH2, true);
                m_rc.connect(roTW_12, roTW1, ImageSubType.TW_Rohr, Medium.TWK, 0);
                Q_RasterObj_Base roTW2 = m_rc.setRaster_T(typTWZ, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, STD_WIDTH3+1, true, PosY.posTop, STD_WIDTH2, true);
                m_rc.connect(roTW1, roTW2, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(roTW2, roTW_12Out, ImageSubType.TW_Rohr,Medium.TWK, 0);

                // Each T gets an m_VAVTW armature one row higher (2+1=3) and a pipe end on row 4,
                // linked T to armature to end.
                Q_RasterObj_Base roTW1a = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posRight, STD_WIDTH3, true, PosY.posTop, STD_WIDTH2+1, true);
                m_rc.connect(roTW1, roTW1a, ImageSubType.TW_Rohr, Medium.TWK, 0);
                Q_RasterObj_Base roTW2a = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posRight, STD_WIDTH3+1, true, PosY.posTop, STD_WIDTH2+1, true);
                m_rc.connect(roTW2, roTW2a, ImageSubType.TW_Rohr, Medium.TWK, 0);

                Q_RasterObj_Base roTW1b = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posRight, STD_WIDTH3, true, PosY.posTop, 4, true);
                m_rc.connect(roTW1a, roTW1b, ImageSubType.TW_Rohr, Medium.TWK, 0);
                Q_RasterObj_Base roTW2b = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posRight, STD_WIDTH3 + 1, true, PosY.posTop, 4, true);
                m_rc.connect(roTW2a, roTW2b, ImageSubType.TW_Rohr, Medium.TWK, 0);

            }
            else
            {
                // Without circulation, the horizontal run is a single link from roTW_12 to the end
                // at column 7.
                m_rc.connect(roTW_12, roTW_12Out, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            // The riser is linked only now, bottom interface to T, then T to the next-row
            // interface, after all its objects exist.
            m_rc.connect(roTW_20, roTW_11, ImageSubType.TW_Rohr, Medium.TWK, 0);
            m_rc.connect(roTW_11, roTW_21, ImageSubType.TW_Rohr, Medium.TWK, 0);

            #endregion TW-Abzweig

            #region TWW-Abzweig

            // STD_WIDTH1 is the top row (1) of the TWW horizontal run, and STD_WIDTH3a is the
            // column (5) of its first circulation T piece.
            const int STD_WIDTH1 = 1;  // TWW-Abzweig wird 1 Raster nach unten gesetzt
            const int STD_WIDTH3a = 5;

            // The TWW riser is built at posCenter column 0: a bottom interface on row 0, a
            // next-row interface on row 1, and a T on top row 1.
            Q_RasterObj_Base roTWW_30 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true, false);
            Q_RasterObj_Base roTWW_31 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true, false);
            Q_RasterObj_Base roTWW_21 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posTop, STD_WIDTH1, true);

            Q_RasterObj_Base roTWW_22;
            // m_bLastTW adds the same interruption option as for TW, at column 2 on row 1;
            // otherwise roTWW_22 aliases the T.
            if (m_bLastTW)
            { 
                roTWW_22 = m_rc.setRaster_Armature(ImageSubType.TWW_Unterbrechung, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posTop, STD_WIDTH1, true);
                m_rc.connect(roTWW_21, roTWW_22, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
                roTWW_22 = roTWW_21;
            }


            Q_RasterObj_Base roTWW_22Out = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, STD_WIDTH1, true);
            // Only CircType.UseCircTWW adds T pieces at columns 5 and 6, each with an m_VAVTWW
            // armature on row 1+2=3 and a pipe end on row 4. Other types link roTWW_22 straight to
            // the end at column 7.
            if (m_propDataTW.m_bCircType == CircType.UseCircTWW)
            {
                Q_RasterObj_Base roTW1a = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn3, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, STD_WIDTH3a, true, PosY.posTop, STD_WIDTH1, true);
                m_rc.connect(roTWW_22, roTW1a, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Base roTW2a = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, STD_WIDTH3a + 1, true, PosY.posTop, STD_WIDTH1, true);
                m_rc.connect(roTW1a, roTW2a, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(roTW2a, roTWW_22Out, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                Q_RasterObj_Base roTW1b = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.OBEN, PosX.posRight, STD_WIDTH3a, true, PosY.posTop, STD_WIDTH1+2, true);
                m_rc.connect(roTW1a, roTW1b, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Base roTW2c = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.OBEN, PosX.posRight, STD_WIDTH3a + 1, true, PosY.posTop, STD_WIDTH1+2, true);
                m_rc.connect(roTW2a, roTW2c, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                Q_RasterObj_Base roTW1d = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posRight, STD_WIDTH3a, true, PosY.posTop, 4, true);
                m_rc.connect(roTW1b, roTW1d, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Base roTW2d = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posRight, STD_WIDTH3a + 1, true, PosY.posTop, 4, true);
                m_rc.connect(roTW2c, roTW2d, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
                m_rc.connect(roTWW_22, roTWW_22Out, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            // The TWW riser is linked after its horizontal run, bottom to T, then T to next row.
            m_rc.connect(roTWW_30, roTWW_21, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            m_rc.connect(roTWW_21, roTWW_31, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            #endregion TWW-Abzweig

            #region TWWK-Abzweig

            // The TWZ riser is drawn only for StrandConnected, FlatConnected or UseCircTWW; None
            // and any other value leave it out.
            if (m_propDataTW.m_bCircType == CircType.StrandConnected|| 
                m_propDataTW.m_bCircType == CircType.FlatConnected|| 
                m_propDataTW.m_bCircType == CircType.UseCircTWW)
            {
                // The TWZ horizontal run lies on top row 0, below the TWW row 1 and the TW row 2.
                const int STD_WIDTH = 0;  // TWWK-Abzweig wird 0 Raster nach unten gesetzt

                // The TWZ riser is built at posLeft column 1: a bottom interface on row 0, a
                // next-row interface on row 1, and a T on top row 0.
                Q_RasterObj_Base roTWWK_0 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, true, false);
                Q_RasterObj_Base roTWKK_1 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, true, false);
                Q_RasterObj_Base roTWKK = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 1, true, PosY.posTop, STD_WIDTH, true);

                Q_RasterObj_Base roTWZ_Out = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, STD_WIDTH, true);
                // The horizontal link to the end at column 7 is made first, then the riser links
                // through the T.
                m_rc.connect(roTWKK, roTWZ_Out, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                m_rc.connect(roTWWK_0, roTWKK, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                m_rc.connect(roTWKK, roTWKK_1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }

            #endregion TWWK-Abzweig

            #endregion BuildAS1RQuader
            #endregion
        }
        #endregion Methoden von QuaderStrand (hier neu geschrieben)
    }
}
