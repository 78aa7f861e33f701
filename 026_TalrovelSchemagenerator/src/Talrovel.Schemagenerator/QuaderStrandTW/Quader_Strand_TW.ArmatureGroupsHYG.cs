/*
 * Builds the hygiene-variant raster layouts for the TWZ and TWW pipe groups of a station by
 * placing parts through m_rc's setRaster_* calls and linking them with m_rc.connect. Each builder
 * starts at the knot it is given and extends the chain outward to interface objects at the left or
 * right edge. The branch it takes depends on whether the collector line lies at the bottom or at
 * the top, and on the flags in m_propDataTW, m_hygFlagTW and m_circFlag.
 * BuildLeftArmatureGroupTWW_HYG can hand the work to the LRL or LRR builder. The LRL builder calls
 * back into it with bSwitch false, so control never returns to the dispatch a second time.
 */
using System.Windows.Forms;

using Microsoft.Win32;
namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {
        /// <summary>
        /// Lays out the TWZ group of one station starting at roKnot1. posHeight1 is the reference
        /// row, and the other rows are derived from it by subtraction. For a bottom collector the
        /// group runs vertically: the angle sits at posHeight1 and the armature one row above it.
        /// For a top collector the parts line up horizontally on posHeight1. Every branch connects
        /// each new part to the one placed before it, so the order of the calls matches the pipe
        /// path.
        /// </summary>
        private void BuildRightArmatureGroupTWZ_HYG(Q_RasterObj_Base roKnot1, PosY posT, int posHeight1)
        {
            // HelpString is overwritten with the current builder's name each time one of these
            // methods is entered.
            HelpString = "BuildRightArmatureGroupTWZ_HYG";

            // roInterR is assigned only in the branch and Hyg.L paths. Every other path leaves it
            // unassigned.
            Q_RasterObj_Base     roAng1, roAng2, roAng2a, roArm1,  roInterL, roInterR, roBranch;

            //Die TWZ Wege müssen unterscheiden werden, je nachdem ob Sammelleitung oder einzelne Stationswege 
            if (posT == PosY.posBottom)  // Sammelleitung unten----------------------------------------
            {
                // Bottom collector: the knot feeds an angle in column 2 at the reference row, and
                // the armature is placed one row higher, at posHeight1 - 1.
                roAng1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel,
                    Medium.TWZ, 0, Angle.OBEN, PosX.posRight, 2,
                    true, posT, posHeight1, true, "roAng1");
                m_rc.connect(roKnot1, roAng1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                // m_TWZ2 supplies the armature type here. The top-collector paths use the same
                // field.
                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 2, true,
                    posT, posHeight1 - 1, true);
                m_rc.connect(roAng1, roArm1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                //Verschaltung für Gewindeanbindung ---------------------------------------------
                if ( m_propDataTW.m_bOnlyConnection && (m_propDataTW.m_bCircType != 0) )
                {
                    // The enum is compared by its numeric value, so every Hyg member above 6 moves
                    // the connection part down one row. Example: with posHeight1 = 5, the angle
                    // and end part land on row 3 instead of row 2. The armature above has already
                    // been placed, so it does not move.
                    if ((int)m_hygFlagTW > 6)
                        posHeight1++;         //wg. Verlängerung durch BufferFlex

                    // The angle and the armature end share row posHeight1 - 3, but the end part
                    // goes in column 3 instead of 2. The chain therefore turns sideways into the
                    // circulation connection.
                    roAng2 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel,
                           Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 2,
                           true, posT, posHeight1 - 3, true, "roAng1");
                    m_rc.connect(roArm1, roAng2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    Q_RasterObj_Base roInterLOf2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation,
                        Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 3,
                        true, posT, posHeight1 - 3, false);
                    m_rc.connect(roAng2, roInterLOf2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }

                     else if (m_propDataTW.m_Access == Access.accessMid)        // T-Stueck  --analog TWW
                {
                    // Mid access ignores posHeight1 and places the angle on fixed bottom row 2.
                    // That row is the one the TWZ interfaces of the branch variant also use.
                    roAng2a = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel,
                           Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 2,
                           true, PosY.posBottom, 2, true, "roAng2");
                    m_rc.connect(roArm1, roAng2a, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    // A single interface at the far right edge on row 2 ends the mid-access route.
                    roInterL = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0,
                        true, PosY.posBottom, 2, false, false);
                    m_rc.connect(roAng2a, roInterL, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }

                else       // Abzweigstueck 2 Bohrungen --analog TWW
                {
                    // Branch variant: a T part on bottom row 2 takes the armature output and
                    // splits it to both edges, one interface at posRightMax and one at posLeftMax.
                    roBranch = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0,
                           Angle.LINKS, PosX.posRight, 2,
                           true, PosY.posBottom, 2, false);
                    m_rc.connect(roArm1, roBranch, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    // Both interfaces sit on row 2 and both are connected to the same T part, so
                    // the line continues on each side.
                    roInterL = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, 
                                                        PosX.posRightMax, 0, true, PosY.posBottom, 
                                                        2, false, false);
                    m_rc.connect(roBranch, roInterL, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    // The value in roInterR is not read again in this method after this
                    // assignment.
                    roInterR = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS,
                                                                PosX.posLeftMax, 0, true, PosY.posBottom, 
                                                                2, false, false);
                    m_rc.connect(roBranch, roInterR, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
            }



            else  // Sammelleitung anstatt Knoten oben ------------------------------------

            {       // -------Verschaltung Gewindeanbindung-----
                // Top collector with a threaded connection (m_bOnlyConnection and a nonzero
                // m_bCircType): armature, angle and connection end are laid out to the right of
                // the knot.
                if (m_propDataTW.m_bOnlyConnection && (m_propDataTW.m_bCircType != 0))
                {
                    // The armature is placed before the BufferFlex row shift below, so it always
                    // stays on the unshifted posHeight1.
                    roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 2, true,
                         posT, posHeight1, true);
                    m_rc.connect(roKnot1, roArm1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    //Stationsanbindung von oben

                    if ((int)m_hygFlagTW > 6)
                        posHeight1++;         //wg. Verlängerung durch BufferFlex
                    // The angle jumps to column 6 on the possibly shifted row. Example: posHeight1
                    // = 4 and a Hyg value above 6 give armature row 4, angle row 5 and end part
                    // row 4.
                    roAng1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel,
                           Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 6,
                           true, posT, posHeight1, true, "roAng2");
                    m_rc.connect(roArm1, roAng1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    // The end part sits directly above the angle in the same column 6, one row up.
                    Q_RasterObj_Base roInterLOf2 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation,
                        Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 6,
                         true, posT, posHeight1 - 1, false);
                    m_rc.connect(roAng1, roInterLOf2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }


                //Verschaltung Mittenrohranbindung:
                else if (m_propDataTW.m_Access == Access.accessMid)  // Tee - Stück
                {
                    // Mid access on top: the armature is followed straight by the right-edge
                    // interface on the same row.
                    roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 2, 
                        true, posT, posHeight1, true);
                    m_rc.connect(roKnot1, roArm1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    roInterL = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS,
                                    PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                    m_rc.connect(roArm1, roInterL, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }

                else                  //  Abzweigstueck    
                               // wird für 1-Leiter-Stationsverbindung verwendet: Stationen sind nur einseitig angeschlossen,
                {               // der andere BohrungsPort dient der durchgehen Schaltung zur nächsten Station.
                    // Only the three pipe-topology flags LRR, LRL_S and LRR_S can take the
                    // left-pinned layout below. Other flag values go on to the Hyg.L check.
                    if ((m_hygFlagTW == Hyg.LRR) || (m_hygFlagTW == Hyg.LRL_S) || (m_hygFlagTW == Hyg.LRR_S))
                    {  // nur für RohrTopologie -> Verschaltungsänderung nach Anordnung der Trafostationen


                        // This tests the same SpecialCase(0)/m_bTWWRight pair that the TWW top
                        // branch uses for its right-hand layout. The TWZ group is pinned to the
                        // left unless both hold. If both hold, control falls through to the
                        // right-hand default at the end of the method.
                        if (!this.SpecialCase(0) || (m_bTWWRight == false))
                        {  // Karte Unterstation Teil 1
                        // Sets the knot's Angle to UNTEN before connecting it. This is the only
                        // place in these builders where the knot passed in is altered.
                        roKnot1.Angle = Angle.UNTEN;

                        // The armature goes in column 2 of the left side, not the right, and the
                        // interface goes to posLeftMax. The whole group therefore lies left of the
                        // knot.
                        roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft,2, 
                                           true, posT, posHeight1, true);
                        m_rc.connect(roKnot1, roArm1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    
                        // This interface is the end of the left-pinned path. The method returns
                        // right after connecting it.
                        roInterR = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0,
                                        Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight1, false, false);
                        m_rc.connect(roArm1, roInterR, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                            return;
                        }
                    }
                    // Hyg.L starts on the right like the default, then detours through the row
                    // above to leave at the left edge.
                    if ((m_hygFlagTW == Hyg.L))  // mittige Station
                    {

                        // The armature is in column 2 on the right and the first angle in column 3
                        // on the same row.
                        roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 2, 
                        true,posT, posHeight1, true);
                        m_rc.connect(roKnot1, roArm1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        roAng1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 3, 
                        true, posT, posHeight1, true, "roAng2");
                        m_rc.connect(roArm1, roAng1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        // The route climbs one row (posHeight1 - 1) in column 3 and then turns
                        // toward the left side.
                        roAng2a = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.OBEN, PosX.posRight, 3, 
                        true, posT, posHeight1 - 1, true, "roAng3");
                        m_rc.connect(roAng1, roAng2a, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        // On the upper row, this angle sits in column 2 of the left side. The
                        // connect call links it across the knot's column to the right-hand angle.
                        Q_RasterObj_Base roAng2b = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS,
                                                PosX.posLeft, 2, true, posT, posHeight1 - 1, true, "roAng3");
                        m_rc.connect(roAng2a, roAng2b, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        // roAng2a is reused for the angle that brings the line back down to
                        // posHeight1 in the left column 2. The upper right angle is not referenced
                        // again.
                        roAng2a = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.RECHTS,
                                                PosX.posLeft, 2, true, posT, posHeight1, true, "roAng3");
                        m_rc.connect(roAng2b, roAng2a, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        // The detour ends at the left-edge interface on the reference row,
                        // followed by an early return so the default placement does not run as
                        // well.
                        roInterL = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS,
                                        PosX.posLeftMax, 0, true, posT, posHeight1, false, false);
                        m_rc.connect(roAng2a, roInterL, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                        return;
                    }

                    // Default for top-collector branch cases: an armature in the right column 2,
                    // then the right-edge interface on the same row.
                    roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 2,
                        true, posT, posHeight1, true);
                    m_rc.connect(roKnot1, roArm1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    roInterL = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS,
                                    PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                    m_rc.connect(roArm1, roInterL, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
            }
        }


        /// <summary>
        /// Lays out the TWW group of one station from roKnot1. A bottom collector stacks the angle
        /// and the three armatures m_TWW1..m_TWW3 vertically. A top collector lines them up
        /// horizontally. The end of the chain depends on m_bOnlyConnection, m_bCircType, m_Access
        /// and m_hygFlagTW. bSwitch true allows handing off to an LRL or LRR builder chosen by
        /// m_circFlag.
        /// </summary>
        private void BuildLeftArmatureGroupTWW_HYG(Q_RasterObj_Base roKnot1, PosY posT, int posHeight1, bool bSwitch)
        {

            // With bSwitch true, only Circ.LRL and Circ.LRR leave early. Every other m_circFlag
            // value falls out of the switch into the generic layout below.
            if (bSwitch == true)
            {
                switch (m_circFlag)
                {
                    case Circ.LRL:
                        // The LRL builder calls back into this method with bSwitch false for
                        // threaded connections. That stops the dispatch here from running a second
                        // time.
                        this.BuildArmatureGroupTWW_HYG_LRL(roKnot1, posT, posHeight1);
                        return;
                    case Circ.LRR:
                        this.BuildArmatureGroupTWW_HYG_LRR(roKnot1, posT, posHeight1);
                        return;
                }
            }
            // Set only after the dispatch, so it is not written here when a delegate handles the
            // call.
            HelpString = "BuildLeftArmatureGroupTWW_HYG";


            Q_RasterObj_Base roAng1, roAng2, roAng2a, roArm1, roArm2, roArm3, roArm4,
            roInterR, roInterL, roStreetSlash;


            // Bottom collector: the parts are stacked upward by subtracting from posHeight1.
            // Example: posHeight1 = 8 gives the angle on row 8 and the armatures on rows 7, 6 and
            // 5.
            if (posT == PosY.posBottom) // an Bodensammelleitung
            {
                // The TWW group sits in column 3 on the left side of the knot. The TWZ bottom
                // group uses column 2 on the right.
                roAng1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel,
                    Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3,
                    true, posT, posHeight1, true, "roAng1");
                m_rc.connect(roKnot1, roAng1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3, 
                    true, posT, posHeight1 - 1, true);
                m_rc.connect(roAng1, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3, 
                    true, posT, posHeight1 - 2, true);
                m_rc.connect(roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 
                    3, true, posT, posHeight1 - 3, true);
                m_rc.connect(roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);


                // Threaded connection: the chain ends in a connection part above the third
                // armature, and both sub-cases return before the access checks.
                if (m_propDataTW.m_bOnlyConnection)   // wird für Zirkulationsanbindung verwendet
                {
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected) // flache Anbindung: Teeverbindung
                    {
                        // The flat variant inserts the circulation connection on the next row up,
                        // then the end part. Continuing posHeight1 = 8, these go on rows 4 and 3.
                        roStreetSlash = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3,
                            true, posT, posHeight1 - 4, true);
                        m_rc.connect(roArm3, roStreetSlash, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roArm4 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3,
                            true, posT, posHeight1 - 5, false);
                        m_rc.connect(roStreetSlash, roArm4, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        return;  // Ende für Gewindeanbindung
                    }
                    else
                    {
                        // Without the flat tee, the end part goes straight to posHeight1 - 8,
                        // which is row 0 for posHeight1 = 8.
                        roArm4 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3,
                            true, posT, posHeight1 - 8, false);
                        m_rc.connect(roArm3, roArm4, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        return;   // Ende für Mittenrohr
                    }
                }

                else if (m_propDataTW.m_Access == Access.accessMid)    // TeeStück  --analog TWZ
                {
                    // Mid access turns right on fixed bottom row 1, one row apart from the row 2
                    // used by the TWZ bottom routes.
                    roAng2a = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel,
                        Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 3,
                        true, PosY.posBottom, 1, true, "roAng2");
                    m_rc.connect(roArm3, roAng2a, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // This single interface at the left edge ends the mid-access route.
                    roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0,
                        true, PosY.posBottom, 1, false, false);
                    m_rc.connect(roAng2a, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }

                else    // Abzweigstueck    6-Leiter
                {
                    // Branch variant: a T part on bottom row 1 in column 3 splits the line, and
                    // one interface goes to each edge.
                    roAng2a = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3,
                        true, PosY.posBottom, 1, false);
                    m_rc.connect(roArm3, roAng2a, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The right-edge and left-edge interfaces both attach to the same T part, so
                    // the line leaves on both sides.
                    roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0,
                        true, PosY.posBottom, 1, false, false);
                    m_rc.connect(roAng2a, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0,
                        true, PosY.posBottom, 1, false, false);
                    m_rc.connect(roAng2a, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }

            else    // Sammelleitung oben
            {

                // Right-hand layout: used only without a threaded connection and only when both
                // SpecialCase(0) and m_bTWWRight hold. It mirrors the default top chain into
                // columns 3, 4 and 5 on the right.
                if (!m_propDataTW.m_bOnlyConnection && SpecialCase(0) == true && m_bTWWRight == true) // Besonderheit: tlw. Umschaltung auf LRR
                {
                    // The three armatures share posHeight1 and step one column per part, so the
                    // chain runs horizontally away from the knot.
                    roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3,
                    true, posT, posHeight1, true);
                    m_rc.connect(roKnot1, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 4,
                        true, posT, posHeight1, true);
                    m_rc.connect(roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 5,
                        true, posT, posHeight1, true);
                    m_rc.connect(roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The right-hand layout ends at the right-edge interface and returns, so the
                    // left-hand chain below is skipped.
                    roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0,
                                Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight1, false, false);
                    m_rc.connect(roArm3, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    return;

                }
                // Default top chain: the three armatures run in left columns 3, 4 and 5 on the
                // reference row.
                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3,
                    true, posT, posHeight1, true);
                m_rc.connect(roKnot1, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 4,
                    true, posT, posHeight1, true);
                m_rc.connect(roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 5,
                    true, posT, posHeight1, true);
                m_rc.connect(roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                // Threaded connection on top: the connection parts continue the same row in
                // columns 6 and 7, and both sub-cases return.
                if (m_propDataTW.m_bOnlyConnection)   // verwendet für Zirkulationsanschluss
                {
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected)
                    {
                        // Flat variant: the circulation connection goes in column 6 and the end
                        // part in column 7.
                        roStreetSlash = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 6,
                            true, posT, posHeight1, true);
                        m_rc.connect(roArm3, roStreetSlash, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roArm4 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 7,
                            true, posT, posHeight1, false);
                        m_rc.connect(roStreetSlash, roArm4, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        return;
                    }
                    else
                    {
                        // The non-flat end part is also placed in column 7, leaving column 6
                        // empty, so the end lands in the same column in both variants.
                        roArm4 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 7,
                            true, posT, posHeight1, false);
                        m_rc.connect(roArm3, roArm4, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        return;
                    }
                }
                else if (m_propDataTW.m_Access == Access.accessMid) // TeeStück  --analog TWZ -2 Anschlüsse TWW
                {
                    // Mid access on top ends the armature chain at the left-edge interface.
                    roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0,
                        true, posT, posHeight1, false, false);
                    m_rc.connect(roArm3, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    return;
                }

                else   // Abzweigstueck    6-Leiter --analog TWZ -2 Anschlüsse TWW
                {
                    // In the branch case, a flat connection or a Hyg.R or Hyg.L flag avoids the T
                    // part. Only Hyg.R gets the detour below. The other two end directly at the
                    // left edge.
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected || (m_hygFlagTW == Hyg.R) || (m_hygFlagTW == Hyg.L))
                    {
                        // Hyg.R crosses from the left group to the right edge by detouring over
                        // the row above, mirroring the TWZ Hyg.L route.
                        if (m_hygFlagTW == Hyg.R)
                        {
                            // The route goes down into column 6 at posHeight1, then one row up to
                            // posHeight1 - 1 where it turns.
                            roAng1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel,
                                                Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 6,
                                                true, posT, posHeight1, true, "roAng2");
                            m_rc.connect(roArm3, roAng1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roAng2 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel,
                                                Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 6,
                                                true, posT, posHeight1 - 1, true, "roAng3");
                            m_rc.connect(roAng1, roAng2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            // In the upper row, the line crosses to the right side's column 2 and
                            // then drops back to posHeight1 before reaching the right-edge
                            // interface.
                            roAng2a = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel,
                                                Medium.TWW, 0, Angle.OBEN, PosX.posRight, 2,
                                                true, posT, posHeight1 - 1, true, "roAng3");
                            m_rc.connect(roAng2, roAng2a, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            Q_RasterObj_Base roAng2b = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel,
                                                Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 2,
                                                true, posT, posHeight1, true, "roAng3");
                            m_rc.connect(roAng2a, roAng2b, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0,
                                                           true, posT, posHeight1, false, false);
                            m_rc.connect(roAng2b, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                            return;
                        }

                        // This is reached for a flat connection or Hyg.L, but not Hyg.R, which
                        // returned above. The chain ends at the left edge on the reference row.
                        roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0,
                             true, posT, posHeight1, false, false);
                        m_rc.connect(roArm3, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        return;
                    }


                    else    // bei Umlaufrohr vorm Heizkreis
                    {
                        // Remaining case: an angle in column 6 leads one row up to a T part. The T
                        // part feeds both edge interfaces on posHeight1 - 1.
                        roAng1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel,
                                            Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 6,
                                            true, posT, posHeight1, true, "roAng2");
                        m_rc.connect(roArm3, roAng1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        // The T part shares row posHeight1 - 1 with both interfaces below, so the
                        // through line runs on that row and not on the armature row.
                        roArm4 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0,
                                            Angle.RECHTS, PosX.posLeft, 6,
                                            true, posT, posHeight1 - 1, false);
                        m_rc.connect(roAng1, roArm4, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0,
                                                    true, posT, posHeight1 - 1, false, false);
                        m_rc.connect(roArm4, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                        roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0,
                                                        true, posT, posHeight1 - 1, false, false);
                        m_rc.connect(roArm4, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the LRL variant of the TWW group. The three armatures end at a left-edge
        /// interface. Two extra pipe runs begin at pseudo roots that are not linked to roKnot1. A
        /// threaded connection is handed back to the generic builder with bSwitch false.
        /// </summary>
        private void BuildArmatureGroupTWW_HYG_LRL(Q_RasterObj_Base roKnot1, PosY posT, int posHeight1)
        {
            HelpString = "BuildArmatureGroupTWW_HYG_LRL";
            Q_RasterObj_Base roArm1, roArm2, roArm3, roInterR, roPseudoRootR, roPseudoRootL, roInterL;

            // The bottom and top collector cases differ only in the row used for the pseudo-root
            // runs: bottom row 1 versus posHeight1 - 1.
            if (posT == PosY.posBottom)
            {
                // A threaded connection does not use the LRL layout. The generic builder handles
                // it, and this method returns.
                if (m_propDataTW.m_bOnlyConnection)
                {
                    BuildLeftArmatureGroupTWW_HYG(roKnot1, posT, posHeight1, false); 
                    return;
                }

                // The armatures go in left columns 2, 3 and 4, one column further in than the
                // generic top chain (3, 4, 5).
                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 2, true,
                    posT, posHeight1, true, "roArm1");
                m_rc.connect(roKnot1, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true,
                    posT, posHeight1, true, "roArm2");
                m_rc.connect(roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 4, true,
                    posT, posHeight1, true, "roArm3");
                m_rc.connect(roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                // This interface and its connect call both pass 1 in the slot where the other
                // calls in these builders pass 0.
                roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posLeftMax, 0,
                    true, posT, posHeight1, false, false, "roInterR");
                m_rc.connect(roArm3, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 1);


                // A new start point at the center column with its own run to the right edge. It is
                // not connected to the armature chain. roInterR is reused, and the earlier
                // interface is not referenced again here.
                roPseudoRootR = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0,
                    true, PosY.posBottom, 1, true, "roPseudoRootR");
                roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0,
                    true, PosY.posBottom, 1, false, false, "roInterR");
                m_rc.connect(roPseudoRootR, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                // A second start point in left column 1, whose run goes to the left edge on the
                // same bottom row 1.
                roPseudoRootL = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1,
                    true, PosY.posBottom, 1, true, "roPseudoRootL");
                roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0,
                    true, PosY.posBottom, 1, false, false, "roInterL");
                m_rc.connect(roPseudoRootL, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            }
            else      // Sammelschiene oben
            {
                // As in the bottom case, a threaded connection falls back to the generic builder
                // before anything is placed.
                if (m_propDataTW.m_bOnlyConnection)
                {
                    BuildLeftArmatureGroupTWW_HYG(roKnot1, posT, posHeight1, false); 
                    return;
                }

                // Same armature chain as the bottom case, laid out on the reference row in left
                // columns 2, 3 and 4.
                roArm1 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 2, true,
                    posT, posHeight1, true, "roArm1");
                m_rc.connect(roKnot1, roArm1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true,
                    posT, posHeight1, true, "roArm2");
                m_rc.connect(roArm1, roArm2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                roArm3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 4, true,
                    posT, posHeight1, true, "roArm3");
                m_rc.connect(roArm2, roArm3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                // As in the bottom case, the left-edge interface and its connect call pass 1 where
                // the other calls pass 0.
                roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posLeftMax, 0,
                    true, posT, posHeight1, false, false, "roInterR");
                m_rc.connect(roArm3, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 1);


                //Verteilung (T-Stück) für die Ringleitungsverteilung im - Raum anschliessen

                roPseudoRootR = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0,
                    true, posT, posHeight1-1, true, "roPseudoRootR");
                // The right-hand pseudo-root run is placed one row above the armature chain
                // (posHeight1 - 1) and reaches the right edge.
                roInterR = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0,
                    true, posT, posHeight1-1, false, false, "roInterR");
                m_rc.connect(roPseudoRootR, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                // The left pseudo root in column 1 and its left-edge interface also sit on
                // posHeight1 - 1, level with the right-hand run.
                roPseudoRootL = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1,
                    true, posT, posHeight1-1, true, "roPseudoRootL");
                roInterL = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0,
                    true, posT, posHeight1-1, false, false, "roInterL");
                m_rc.connect(roPseudoRootL, roInterL, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
        }

    }
}
