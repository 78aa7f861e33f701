
/*
 * Places and wires armature groups for the TWK, TWW and TWZ media on the raster held in m_rc, with
 * one method per side and layout variant. Each method stores its own name in HelpString, places
 * raster objects one at a time through the m_rc.setRaster_* calls, and joins each new object to an
 * earlier one with m_rc.connect. A chain starts at the passed roKnot and ends at an end part or at
 * one or more interface objects. The flags in m_propDataTW choose that ending: m_bOnlyConnection,
 * m_Access (accessMid or wall) and m_bCircType. Every object is created before it is connected.
 */
namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {
        /// <summary>
        /// Builds the left TWW group for the TP layout plus extra TWW pipe runs on the top row.
        /// When m_bOnlyConnection is set, it hands the whole job to BuildLeftArmatureGroupTWW_TP
        /// and returns before placing anything here. Otherwise it builds four separate chains:
        /// roKnot to an end part at left column 2; a root at column 3 through m_TWW3 to a left-edge
        /// interface, using index 1; and two top-row runs at height 2, one from the centre to the
        /// right edge and one from left column 1 to the left edge.
        /// </summary>
        void BuildArmatureGroupTWW_TP_LRL(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildArmatureGroupTWW_TP_LRL";
            if (m_propDataTW.m_bOnlyConnection)
            {
                BuildLeftArmatureGroupTWW_TP(roKnot, posT, posHeight);
                return;
            }

            // The knot's chain stops here. The ArmatureEnd at column 2 gets no further connection,
            // and the next chain starts fresh at column 3.
            Q_RasterObj_Base roLR2 = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 2, true, posT, posHeight, true);
            m_rc.connect(roKnot, roLR2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // m_TWW2 is placed as a Root, not as an armature connected to roLR2, so column 3
            // begins its own chain. This chain and its pipes pass index 1, where the other chains
            // pass 0.
            Q_RasterObj_Base roLR3 = m_rc.setRaster_Root(m_propDataTW.m_TWW2, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 3, true, posT, posHeight, true);
            Q_RasterObj_Base roLR4 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 4, true, posT, posHeight, true);
            m_rc.connect(roLR3, roLR4, ImageSubType.TWW_Rohr, Medium.TWW, 1);

            Q_RasterObj_Base roLR5x;
            // posLeftMax with column 0 puts the interface on the left raster edge, on the same
            // posT/posHeight row as the chain it closes.
            Q_RasterObj_Base roLR5 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posLeftMax, 0, true, posT, posHeight, false);
            m_rc.connect(roLR4, roLR5, ImageSubType.TWW_Rohr, Medium.TWW, 1);

            // Both top-row runs use fixed PosY.posTop and height 2 instead of posT and posHeight,
            // so their row does not follow the caller's arguments.
            Q_RasterObj_Base roLR1 = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posCenter, 0, true, PosY.posTop, 2, true);
            roLR5x = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 2, false);
            m_rc.connect(roLR1, roLR5x, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roLR1l = m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, PosY.posTop, 2, true);
            // roLR5 is reused for the second top-row interface. The interface it held before was
            // already connected to roLR4, so overwriting the local variable leaves that link in
            // place.
            roLR5 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 2, false);
            m_rc.connect(roLR1l, roLR5, ImageSubType.TWW_Rohr, Medium.TWW, 0);
        }

        /// <summary>
        /// Builds the right TWZ group for the BT layout in column 2, with every row a fixed value
        /// under PosY.posBottom: an angle at 10, m_TWZ2 at 6, then an ending at row 4 (circulation)
        /// or row 2 (access).
        /// </summary>
        private void BuildRightArmatureGroupTWZ_BT(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTWZ_BT";
            //TWZ
            Q_RasterObj_Base roRL1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.OBEN, PosX.posRight, 2, true, PosY.posBottom, 10, true, "roAng1");
            m_rc.connect(roKnot, roRL1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            
            // m_TWZ2 is the only armature in this group. Rows drop from 10 at the angle to 6 here.
            Q_RasterObj_Base roRL2 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 2, true, PosY.posBottom, 6, true);
            m_rc.connect(roRL1, roRL2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

            // The circulation ending needs both m_bOnlyConnection and a circulation type other
            // than NoCirculation. With NoCirculation, m_bOnlyConnection alone does not stop here,
            // and the access branches below run as if it were unset.
            if (m_propDataTW.m_bOnlyConnection && (m_propDataTW.m_bCircType != CircType.NoCirculation))
            {
                // roRL1 is reassigned to a second angle at row 4. The first angle keeps its links
                // to roKnot and roRL2, so the chain reads knot, angle 10, armature 6, angle 4,
                // circulation end.
                roRL1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 2, true, PosY.posBottom, 4, true, "roAng1");
                m_rc.connect(roRL2, roRL1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                // The circulation end sits one column further out, in column 3, on the same row 4
                // as the angle that leads to it. The method then returns without placing any
                // interface.
                Q_RasterObj_Base roRL3 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 3, true, PosY.posBottom, 4, false);
                m_rc.connect(roRL1, roRL3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                return;
            }

            // accessMid ends in one angle at row 2 that leads to a single interface on the right
            // edge. Any other access value takes the wall branch.
            if (m_propDataTW.m_Access == Access.accessMid)
            {
                    Q_RasterObj_Base roRL21 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 2, true, PosY.posBottom, 2, true, "roAng2");
                    m_rc.connect(roRL2, roRL21, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    Q_RasterObj_Base roRL21x = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 2, false);
                    m_rc.connect(roRL21, roRL21x, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else  //accessWall
            {

                // In the wall branch, a T piece at row 2 splits the pipe so that it reaches
                // interfaces on both the right and the left raster edge on that row.
                Q_RasterObj_Base roRL22 = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 2, true, PosY.posBottom, 2, false);
                m_rc.connect(roRL2, roRL22, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                Q_RasterObj_Base roRL22x = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 2, false);
                m_rc.connect(roRL22, roRL22x, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                // Both interfaces are connected from roRL22, so the T piece is the shared start of
                // two pipe runs.
                Q_RasterObj_Base roRL22l = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 2, false);
                m_rc.connect(roRL22, roRL22l, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

            }
        }

        /// <summary>
        /// Builds the left TWK group in column 2 for the BT layout. Unlike the TWW and TWZ
        /// variants, it reads posHeight: the angle sits at posHeight and m_TW1, m_TW2 and m_TW3
        /// each sit one row lower, so with posHeight 8 they land on rows 8, 7, 6 and 5. The ending
        /// rows are fixed: 3 for the connection part and 0 for both access endings. m_bCircType is
        /// not consulted.
        /// </summary>
        private void BuildLeftArmatureGroupTW_BT(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildLeftArmatureGroupTW_BT";
            //TWK
            Q_RasterObj_Base roL1 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.LINKS, PosX.posLeft, 2, true, PosY.posBottom, posHeight, true, "roAng1");
            m_rc.connect(roKnot, roL1, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // Rows count down by one per armature from posHeight: posHeight-1, then -2, then -3.
            Q_RasterObj_Base roL2 = m_rc.setRaster_Armature(m_propDataTW.m_TW1, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, 2, true, PosY.posBottom, posHeight-1, true);
            m_rc.connect(roL1, roL2, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Base roL3 = m_rc.setRaster_Armature(m_propDataTW.m_TW2, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, 2, true, PosY.posBottom, posHeight - 2, true);
            m_rc.connect(roL2, roL3, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Base roL4 = m_rc.setRaster_Armature(m_propDataTW.m_TW3, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, 2, true, PosY.posBottom, posHeight - 3, true);
            m_rc.connect(roL3, roL4, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // With m_bOnlyConnection, the chain ends in a connection part at fixed row 3, and the
            // method returns before the access branches.
            if (m_propDataTW.m_bOnlyConnection)
            {
                Q_RasterObj_Base roL7 = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, 2, true, PosY.posBottom, 3, false);
                m_rc.connect(roL4, roL7, ImageSubType.TW_Rohr, Medium.TWK, 0);
                return;
            }

            // accessMid places an angle at row 0 that leads to a single interface on the left
            // edge.
            if (m_propDataTW.m_Access == Access.accessMid)
            {
                //TWK
                    //Bei Access == accessMid
                    Q_RasterObj_Base roL5 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posBottom, 0, true, "roAng2");
                    m_rc.connect(roL4, roL5, ImageSubType.TW_Rohr, Medium.TWK, 0);
                
                    Q_RasterObj_Base roL6 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 0, false);
                    m_rc.connect(roL5, roL6, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else //accessWall  
            {
                // Wall access places a T piece at row 0 that feeds interfaces on both raster
                // edges.
                Q_RasterObj_Base roL51 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, PosX.posLeft, 2, true, PosY.posBottom, 0, false);
                m_rc.connect(roL4, roL51, ImageSubType.TW_Rohr, Medium.TWK, 0);

                Q_RasterObj_Base roL62 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 0, false);
                m_rc.connect(roL51, roL62, ImageSubType.TW_Rohr, Medium.TWK, 0);

                Q_RasterObj_Base roL52l = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 0, false);
                m_rc.connect(roL51, roL52l, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
        }

        /// <summary>
        /// Builds the left TWW group in column 3 with fixed rows: an angle at 9, then m_TWW1,
        /// m_TWW2 and m_TWW3 at 7, 6 and 5. With m_bOnlyConnection, the chain ends in a connection
        /// part at row 3, preceded by a circulation armature at row 4 only for FlatConnected.
        /// Otherwise m_Access picks an ending at row 1.
        /// </summary>
        private void BuildLeftArmatureGroupTWW_BT(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildLeftArmatureGroupTWW_BT";
            //TWW
            Q_RasterObj_Base roL1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, PosY.posBottom, 9, true, "roAng1");
            m_rc.connect(roKnot, roL1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // The angle is at row 9 and m_TWW1 at 7, so this step skips row 8. The next two steps
            // move one row at a time.
            Q_RasterObj_Base roL2 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3, true, PosY.posBottom, 7, true);
            m_rc.connect(roL1, roL2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roL3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3, true, PosY.posBottom, 6, true);
            m_rc.connect(roL2, roL3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roL4 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3, true, PosY.posBottom, 5, true);
            m_rc.connect(roL3, roL4, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            if (m_propDataTW.m_bOnlyConnection)
            {
                    // Only FlatConnected inserts the circulation armature. Every other circulation
                    // type, NoCirculation included, goes straight to the connection part.
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected)
                    {
                        // The circulation part is placed as an ordinary armature at row 4, between
                        // m_TWW3 at row 5 and the connection part at row 3, so the chain continues
                        // past it.
                        Q_RasterObj_Base roL6 = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 3, true, PosY.posBottom, 4, true);
                        m_rc.connect(roL4, roL6, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        Q_RasterObj_Base roL7 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3, true, PosY.posBottom, 3, false);
                        m_rc.connect(roL6, roL7, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
		        else 
                    {
                        Q_RasterObj_Base roL7 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 3, true, PosY.posBottom, 3, false);
                        m_rc.connect(roL4, roL7, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
            }
            else
            {
                    // Without m_bOnlyConnection, the circulation type plays no part and only the
                    // access mode chooses the ending.
                    if (m_propDataTW.m_Access == Access.accessMid)
                    {
                        //TWW
                    
                        //Bei Access == accessMid
                        Q_RasterObj_Base roL5 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 3, true, PosY.posBottom, 1, true, "roAng2");
                        m_rc.connect(roL4, roL5, ImageSubType.TWW_Rohr, Medium.TWW, 0);

	                    Q_RasterObj_Base roL6 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false);
                        m_rc.connect(roL5, roL6, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                    else //accessWall
                    {
	                    // Wall access places a T piece at row 1 that splits to interfaces at both
	                    // raster edges on that row.
	                    Q_RasterObj_Base roL51 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, PosY.posBottom, 1, false);
                        m_rc.connect(roL4, roL51, ImageSubType.TWW_Rohr, Medium.TWW, 0);

	                    Q_RasterObj_Base roL62 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 1, false);
                        m_rc.connect(roL51, roL62, ImageSubType.TWW_Rohr, Medium.TWW, 0);

	                    Q_RasterObj_Base roL52l = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 1, false);
                        m_rc.connect(roL51, roL52l, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
            }
        }

        /// <summary>
        /// Left-side counterpart of BuildRightArmatureGroupTWZ_BT, placed in column 4. It uses the
        /// same fixed rows (angle 10, m_TWZ2 at 6, endings at 4 or 2) and the same circulation
        /// condition. In the accessMid ending, its angle faces RECHTS and its interface is on the
        /// left edge, where the right-side method uses UNTEN and the right edge.
        /// </summary>
        private void BuildLeftArmatureGroupTWZ_BT(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildLeftArmatureGroupTWZ_BT";
            //TWZ
            Q_RasterObj_Base roL1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 4, true, PosY.posBottom, 10, true, "roAng1");
            m_rc.connect(roKnot, roL1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            Q_RasterObj_Base roL2 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 4, true, PosY.posBottom, 6, true);
            m_rc.connect(roL1, roL2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

            if (m_propDataTW.m_bOnlyConnection && (m_propDataTW.m_bCircType != CircType.NoCirculation))
            {
                // The second angle reuses the roL1 variable. The first angle stays connected
                // between roKnot and roL2.
                roL1 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 4, true, PosY.posBottom, 4, true, "roAng1");
                m_rc.connect(roL2, roL1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                // The circulation end is in column 3 while the rest of this group is in column 4,
                // so the final pipe steps one column sideways on row 4.
                Q_RasterObj_Base roL3 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 3, true, PosY.posBottom, 4, false);
                m_rc.connect(roL1, roL3, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                return;
            }

            if (m_propDataTW.m_Access == Access.accessMid)
            {
                    Q_RasterObj_Base roL21 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeft, 4, true, PosY.posBottom, 2, true, "roAng2");
                    m_rc.connect(roL2, roL21, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    Q_RasterObj_Base roL22x = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 2, false);
                    m_rc.connect(roL21, roL22x, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else //accessWall
            {
                // Wall access places a T piece at row 2 with interfaces on the right and left
                // edges, matching the other wall endings.
                Q_RasterObj_Base roL22 = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 4, true, PosY.posBottom, 2, false);
                m_rc.connect(roL2, roL22, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                Q_RasterObj_Base roL22x = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, 2, false);
                m_rc.connect(roL22, roL22x, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                Q_RasterObj_Base roL22l = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, 2, false);
                m_rc.connect(roL22, roL22l, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }

        /// <summary>
        /// Builds the right TWK group for the TP layout. m_TW1, m_TW2 and m_TW3 run along the
        /// caller's row posT/posHeight in columns 3, 4 and 5; the ending then depends on m_Access
        /// first and m_bOnlyConnection second. posHeightTWK_Top is read only in the wall branch
        /// without m_bOnlyConnection, where it sets the top row of the T piece and both interfaces.
        /// The other endings use either the caller's row or a fixed top row.
        /// </summary>
        private void BuildRightArmatureGroupTW_TP(Q_RasterObj_Base roKnot, PosY posT, int posHeight, int posHeightTWK_Top)
        {
            HelpString = "BuildRightArmatureGroupTW_TP";
            //TWK
            Q_RasterObj_Base roLR3 = m_rc.setRaster_Armature(m_propDataTW.m_TW1, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 3, true, posT, posHeight, true);
            m_rc.connect(roKnot, roLR3, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Base roLR4 = m_rc.setRaster_Armature(m_propDataTW.m_TW2, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 4, true, posT, posHeight, true);
            m_rc.connect(roLR3, roLR4, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Base roLR5 = m_rc.setRaster_Armature(m_propDataTW.m_TW3, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 5, true, posT, posHeight, true);
            m_rc.connect(roLR4, roLR5, ImageSubType.TW_Rohr, Medium.TWK, 0);

            if (m_propDataTW.m_Access == Access.accessMid)
            {
                if (m_propDataTW.m_bOnlyConnection)
                {
                    // Mid access with connection only: the end part continues the caller's row at
                    // column 7, skipping column 6.
                    Q_RasterObj_Base roLR8 = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 7, true, posT, posHeight, false);
                    m_rc.connect(roLR5, roLR8, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    return;
                }
                else
                {
                    // Mid access without connection: the interface sits on the right edge at fixed
                    // top row 3, not on posT/posHeight. It therefore lies on a different row
                    // whenever the caller's row is not top row 3.
                    Q_RasterObj_Base roLR8x = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 3, false);
                    m_rc.connect(roLR5, roLR8x, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
            }
            else  //accessWall
            {
                //TWK
                //		TurnTo
                Q_RasterObj_Base roLR6 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 7, true, posT, posHeight, true, "roAng1");
                // The angle at column 7 is still on the caller's row, while both wall endings
                // below are placed on fixed top rows in the same column and connect from it.
                m_rc.connect(roLR5, roLR6, ImageSubType.TW_Rohr, Medium.TWK, 0);
                //	return back to base line
                if (m_propDataTW.m_bOnlyConnection)
                {
                    // Connection only: the end part sits at top row 2 in column 7, under the same
                    // column as the angle.
                    Q_RasterObj_Base roLR8 = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Anschlussteil, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 7, true, PosY.posTop, 2, false);
                    m_rc.connect(roLR6, roLR8, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
                else
                {
                    // The T piece and its two edge interfaces all sit on top row posHeightTWK_Top.
                    // This is the only place that parameter is used.
                    Q_RasterObj_Base roLR7 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 7, true, PosY.posTop, posHeightTWK_Top, false);
                    m_rc.connect(roLR6, roLR7, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    Q_RasterObj_Base roLR8x = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, posHeightTWK_Top, false);
                    m_rc.connect(roLR7, roLR8x, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    Q_RasterObj_Base roLR8l = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, posHeightTWK_Top, false);
                    m_rc.connect(roLR7, roLR8l, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
            }
        }

        //************************************************************
        private void BuildRightArmatureGroupTWW_TP(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            // Same layout as BuildRightArmatureGroupTW_TP, but for TWW: m_TWW1, m_TWW2 and m_TWW3
            // go in columns 3 to 5. When m_bOnlyConnection is set and m_bCircType is
            // FlatConnected, a circulation armature is inserted before the connection part. All
            // wall endings use fixed top rows, since this method takes no top-row parameter.
            HelpString = "BuildRightArmatureGroupTWW_TP";
            // roRechts is assigned only in the wall branch. There it holds the angle from which
            // every wall ending is connected.
            Q_RasterObj_Base roRechts;
            //TWW
            Q_RasterObj_Base roLR3 = m_rc.setRaster_Armature(m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, posT, posHeight, true);
            m_rc.connect(roKnot, roLR3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roLR4 = m_rc.setRaster_Armature(m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 4, true, posT, posHeight, true);
            m_rc.connect(roLR3, roLR4, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Base roLR5 = m_rc.setRaster_Armature(m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 5, true, posT, posHeight, true);
            m_rc.connect(roLR4, roLR5, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            if (m_propDataTW.m_Access == Access.accessMid)
            {
                if (m_propDataTW.m_bOnlyConnection)
                {
                    // FlatConnected puts the circulation armature in column 6, so the end part in
                    // column 7 follows it directly. Otherwise the end part joins m_TWW3 straight
                    // from column 5.
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected)
                    {
                        Q_RasterObj_Base roLR6 = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 6, true, posT, posHeight, true);
                        m_rc.connect(roLR5, roLR6, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        Q_RasterObj_Base roLR8 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 7, true, posT, posHeight, false);
                        m_rc.connect(roLR6, roLR8, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
			        else 
                    {
                        Q_RasterObj_Base roLR8 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 7, true, posT, posHeight, false);
                        m_rc.connect(roLR5, roLR8, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                }
                else
                {
                    // Unlike the TWK version, this interface stays on the caller's row
                    // posT/posHeight.
                    Q_RasterObj_Base roLR8x = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, posT, posHeight, false);
                    m_rc.connect(roLR5, roLR8x, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }
            else  //accessWall
            {
                //TWW
                //		TurnTo
                roRechts = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 6, true, posT, posHeight, true, "roAng1");
                // The wall angle is in column 6 here, one column left of the TWK angle in column
                // 7.
                m_rc.connect(roLR5, roRechts, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                //	return back to base line
                if (m_propDataTW.m_bOnlyConnection)
                {
                    if (m_propDataTW.m_bCircType == CircType.FlatConnected)
                    {
                        // Wall connection with FlatConnected: the circulation armature sits at top
                        // row 3 and the end part at top row 2, both in column 6 with the angle.
                        Q_RasterObj_Base roLR7 = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 6, true, PosY.posTop, 3, true);
                        m_rc.connect(roRechts, roLR7, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        Q_RasterObj_Base roLR8 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 6, true, PosY.posTop, 2, false);
                        m_rc.connect(roLR7, roLR8, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
		            else 
                    {
                        Q_RasterObj_Base roLR8 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Anschlussteil, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 6, true, PosY.posTop, 2, false);
                        m_rc.connect(roRechts, roLR8, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    }
                }
                else
                {
                    // The wall T piece is on fixed top row 2, and both edge interfaces share that
                    // row.
                    Q_RasterObj_Base roLR7 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 6, true, PosY.posTop, 2, false);
                    m_rc.connect(roRechts, roLR7, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    Q_RasterObj_Base roLR8x = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 2, false);
                    m_rc.connect(roLR7, roLR8x, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    Q_RasterObj_Base roLR8l = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 2, false);
                    m_rc.connect(roLR7, roLR8l, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }
        }

        /// <summary>
        /// Builds the right TWZ group for the TP layout: a single armature, m_TWZ2, in column 3 on
        /// the caller's row, then an ending chosen by m_Access. As in the BT methods, circulation
        /// parts are added only when m_bOnlyConnection is set and m_bCircType is not NoCirculation.
        /// Otherwise the chain ends in interfaces on fixed top row 1.
        /// </summary>
        private void BuildRightArmatureGroupTWZ_TP(Q_RasterObj_Base roKnot, PosY posT, int posHeight)
        {
            HelpString = "BuildRightArmatureGroupTWZ_TP";
            //TWZ
            Q_RasterObj_Base roLR4 = m_rc.setRaster_Armature(m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 3, true, posT, posHeight, true);
            m_rc.connect(roKnot, roLR4, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

            if (m_propDataTW.m_Access == Access.accessMid)
            {
                if (m_propDataTW.m_bOnlyConnection && (m_propDataTW.m_bCircType != CircType.NoCirculation))
                {
                    // Mid access with circulation: an angle at column 6 on the caller's row, then
                    // the circulation end in that column one row higher, at posHeight + 1. With
                    // posHeight 4, the end lands on row 5.
                    Q_RasterObj_Base roLR8 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.OBEN, PosX.posRight, 6, true, posT, posHeight, true, "roAng2");
                    m_rc.connect(roLR4, roLR8, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                Q_RasterObj_Base roLR9 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 6, true, posT, posHeight + 1, false);
                m_rc.connect(roLR8, roLR9, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    return;
                }
                // Reached for accessMid without the circulation ending, including
                // m_bOnlyConnection combined with NoCirculation.
                Q_RasterObj_Base roLR8x = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 1, false);
                m_rc.connect(roLR4, roLR8x, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else  //accessWall
            {
                //TWZ
                //		TurnTo
                Q_RasterObj_Base roLR5 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 5, true, posT, posHeight, true, "roAng1");
                // The wall angle sits at column 5 on the caller's row, and both wall endings
                // connect from it.
                m_rc.connect(roLR4, roLR5, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                //	return back to base line
                if (m_propDataTW.m_bOnlyConnection && (m_propDataTW.m_bCircType != CircType.NoCirculation))
	            {
              	    // Circulation ending: a second angle at top row 3 in column 5, then the
              	    // circulation end one column over in column 6 on the same row. The method then
              	    // returns.
              	    Q_RasterObj_Base roLR7 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 5, true, PosY.posTop, 3, true, "roAng2");
                    m_rc.connect(roLR5, roLR7, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    Q_RasterObj_Base roLR8 = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.UNTEN, PosX.posRight, 6, true, PosY.posTop, 3, false);
                    m_rc.connect(roLR7, roLR8, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    return;
                }
                // The T piece sits at top row 1 and feeds interfaces at the right and left edges
                // on that row.
                Q_RasterObj_Base roLR6 = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 5, true, PosY.posTop, 1, false);
                m_rc.connect(roLR5, roLR6, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                Q_RasterObj_Base roLR6x = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop, 1, false);
                m_rc.connect(roLR6, roLR6x, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                Q_RasterObj_Base roLR6l = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posTop, 1, false);
                m_rc.connect(roLR6, roLR6l, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }

    }
}
