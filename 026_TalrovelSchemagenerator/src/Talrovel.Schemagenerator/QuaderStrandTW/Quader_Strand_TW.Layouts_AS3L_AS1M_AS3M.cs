/*
 * Builds the raster layouts of a riser cell for three connection variants: AS3L with T-branches
 * and left-side groups only, and AS1M and AS3M with cross pieces and groups on both sides. Each
 * variant runs in the same order. It computes outlet positions from the property data, records
 * minimum widths, and stops when only widths are being gathered. Otherwise it creates a fresh
 * raster container, draws the floor line, and places the cold (TWK), hot (TWW) and circulation
 * return (TWZ) lines. Each line is a bottom interface, a ring-row piece and an upper interface,
 * joined by connect calls. The hygiene flags choose between static armature groups and the HYG
 * builders, and the circulation type chooses the TWW and TWZ pieces.
 */
using Talrovel.Schemagenerator;

namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {
        /// <summary>
        /// T-branch variant: on the TWK and TWW lines, only the left armature groups are attached.
        /// When this is the last TW or TWW strand, an interruption armature is put between the
        /// branch and the group.
        /// </summary>
        private void AS3L()
        {
            //** Design **
            //  
            //       | 
            //  0    Ra	    <-Rundung links zur Füllung des Ecks 
            //       | TW-    
            //  1	o-------?   <-(indirecte Anbindung TW unten), links		
            //       | TWW
            //  2	o-------?   <-Ringleitung Speicher, links
            //       | TWZ    
            //  3	o-------?   <-(indirecte Anbindung TWZ unten), links	
            //   
            //               
            //       <--6--> <--7--> <--8--> <--9--> <--10-> 


            PosY iPosARing;
            int iRingXPos;
            int iTW;
            int iInlinerXPos;
            int iTWZPos;
            int iARingYPos;

            // Fills all six position outputs from the property data and both hygiene flags. Below,
            // iPosARing is the ring row, iRingXPos the TWK branch column, iInlinerXPos the TWW
            // column, and iARingYPos is passed as a column to the TWZ and circulation pieces.
            m_propDataTW.CalcOutLetPosition(out iPosARing, out iRingXPos, out iTW, out iInlinerXPos, out iTWZPos, out iARingYPos, m_hygFlagTW, m_hygFlagTWW);
            // Runs before the early return so that a width-only pass still records the minimum
            // widths.
            setQuderMinWidthsStd();

            // A width-gathering pass must not touch m_rc, so nothing below runs.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)       // Adaption of Width only: no assemble!
                return;

            HelpString = "AS3L()";
            // A new container replaces any raster from an earlier call, so the layout is built
            // from scratch each time.
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);


            Q_RasterObj_Base pTWRohrInt;
            Q_RasterObj_Base pAbzTW;
            Q_RasterObj_Base pZirkInlType;
            Q_RasterObj_Base pTWWRohrInt;
            Q_RasterObj_Base pTWZRohrInt;
            Q_RasterObj_Base pPrevInl;
            int iPrevInlinerXPos;

            // The inliner end pieces sit one column beside the TWW branch: right for original
            // allocation, left otherwise. For example, with iInlinerXPos 9 this gives 10 or 8. The
            // same column is reused for the TWZ end piece so both lines line up.
            if (m_propDataTW.m_Allocation == Allocation.originalbestückung)
                iPrevInlinerXPos = iInlinerXPos + 1;
            else
                iPrevInlinerXPos = iInlinerXPos - 1;

            if ((m_hygFlagTW == Hyg.NO))     // links gespeist
            {
                // Cold line at right offset 1: bottom interface, interface one row up, and a T at
                // the ring row.
                pTWRohrInt = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, 0, true);
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posNext, 1, true);
                pAbzTW = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, iPosARing, iRingXPos, true);

                // On the last TW strand the left group hangs off an interruption armature instead
                // of the branch itself.
                if (m_bLastTW)
                {
                    pZirkInlType = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0, Angle.RECHTS, PosX.posCenter, 0, true, iPosARing, iRingXPos, true);
                    m_rc.connect(pAbzTW, pZirkInlType, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
                else
                    pZirkInlType = pAbzTW;

                // The chain runs bottom interface, branch, upper interface, so the vertical line
                // passes through the branch.
                m_rc.connect(pTWRohrInt, pAbzTW, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(pAbzTW, pTWWRohrInt, ImageSubType.TW_Rohr, Medium.TWK, 0);

                // insert TW Module
                BuildLeftArmatureGroupTW(pZirkInlType, iPosARing, iRingXPos, iTW);
            }
            else		// dynamische Elemente
            {
                // The hygienic variant places its own TW elements from the positions alone; no
                // interface chain is built here.
                BuildArmatureGroupTW_HYG(iPosARing, iRingXPos, iTW);
            }

            // Hot line in the centre column; the branch is placed at iInlinerXPos on the ring row.
            pTWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true);
            pAbzTW = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, iPosARing, iInlinerXPos, true);       // abzweig interface oben  ("abzweig")

            // insert TWW Module
            if ((m_propDataTW.m_bCircType == CircType.Inliner))      // circulation by inliner
            {
                // With inliner circulation, the inliner end piece is inserted into the vertical
                // line below the branch, at iPrevInlinerXPos.
                pPrevInl = m_rc.setRaster_Armature(ImageSubType.TWW_ZirkInlinerEndeDG, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, iPosARing, iPrevInlinerXPos, true);
                m_rc.connect(pTWRohrInt, pPrevInl, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(pPrevInl, pAbzTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else if (m_propDataTW.m_bCircType != CircType.None)     // circulation used
            {
                // Any other circulation type except None puts a circulation connection armature
                // between the bottom interface and the branch; None gives a plain pipe.
                pZirkInlType = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, iPosARing, iARingYPos, true);
                m_rc.connect(pTWRohrInt, pZirkInlType, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(pZirkInlType, pAbzTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
                m_rc.connect(pTWRohrInt, pAbzTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true);       // Horizontale Interface unten
            m_rc.connect(pAbzTW, pTWWRohrInt, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // As on the cold line, the last TWW strand gets an interruption at left offset 1, and
            // the group attaches to it.
            if (m_bLastTWW)
            {
                pZirkInlType = m_rc.setRaster_Armature(ImageSubType.TWW_Unterbrechung, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 1, true, iPosARing, iInlinerXPos, true);
                m_rc.connect(pAbzTW, pZirkInlType, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
                pZirkInlType = pAbzTW;

            // pZirkInlType is either the interruption or the branch itself, so the group always
            // hangs on the last piece of the TWW chain.
            if ((m_hygFlagTW == Hyg.NO))
                BuildLeftArmatureGroupTWW(pZirkInlType, iPosARing, iInlinerXPos);
            else
                BuildLeftArmatureGroupTWW_HYG(pZirkInlType, iPosARing, iInlinerXPos, true);


            // Inliner-type circulation runs the return in the centre column and ends it at the
            // inliner end piece beside the TWW branch.
            if ((m_propDataTW.m_bCircType == CircType.Inliner) || (m_propDataTW.m_bCircType == CircType.UseCircTWW_IL))	// Ringzurück senkrecht durch den Strang
            {
                pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true);
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true);
                pAbzTW = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_ZirkInlinerEndeDG, Medium.TWZ, 0, Angle.OBEN, PosX.posCenter, 0, true, iPosARing, iPrevInlinerXPos, true);
                m_rc.connect(pTWZRohrInt, pAbzTW, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);


            }
            else						// Ringrückleitung 
            {
                // Otherwise the return runs at left offset 1 through a T on the ring row. The
                // circulation connection end piece is added only when the circulation type is not
                // None, and the line always continues to the upper interface.
                pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, true);
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, true);
                pAbzTW = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 1, true, iPosARing, iARingYPos, true);

                m_rc.connect(pTWZRohrInt, pAbzTW, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                //insert TWZ Modul
                if (m_propDataTW.m_bCircType != CircType.None)
                {
                    Q_RasterObj_Base pTWZZirkAnb = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, iPosARing, iARingYPos, true);
                    m_rc.connect(pAbzTW, pTWZZirkAnb, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
                m_rc.connect(pAbzTW, pTWWRohrInt, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }

        /// <summary>
        /// Cross-piece variant with both left and right groups on the TWK and TWW lines. The TWZ
        /// part depends on the circulation type and on whether TWW is flagged in m_lastMediumFlag,
        /// and several branches end the method early.
        /// </summary>
        private void AS1M()
        {
            //** Design **
            //  
            //       | 
            //  0    Ra	    <-Rundung links zur Füllung des Ecks 
            //       | TW-    
            //  1	o-------?   <-(indirecte Anbindung TW unten), links		
            //       | TWW
            //  2	o-------?   <-Ringleitung Speicher, links
            //       | TWZ    
            //  3	o-------?   <-(indirecte Anbindung TWZ unten), links	
            //           
            //       <--8--> <--9--> <--10-> <--11-> <-12->	                

            PosY iPosARing;
            int iRingXPos;
            int iTW;
            int iInlinerXPos;
            int iTWZPos;
            int iARingYPos;

            // Same position calculation as in AS3L; here iTWZPos also gives the column of the TWZ
            // cross.
            m_propDataTW.CalcOutLetPosition(out iPosARing, out iRingXPos, out iTW, out iInlinerXPos, out iTWZPos, out iARingYPos, m_hygFlagTW, m_hygFlagTWW);
            setQuderMinWidthsStd();

            if (m_bOnlyInitQuaderWidthMinWhileAssemble)       // Adaption of Width only: no assemble!
                return;

            HelpString = "AS1M()";
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            Q_RasterObj_Base pTWRohrInt;
            Q_RasterObj_Base pKreuzTW;
            Q_RasterObj_Base pTWWRohrInt;
            Q_RasterObj_Base pTWZRohrInt;

            if ((m_hygFlagTW == Hyg.NO))     // links gespeist
            {
                pTWRohrInt = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, 0, true);
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posNext, 1, true);
                // A cross instead of a T lets groups attach on both sides of the cold line.
                pKreuzTW = m_rc.setRaster_Cross(ImageSubType.TW_Kreuz, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, iPosARing, iRingXPos, true);       // Kreuz ("hor Überstrom")
                m_rc.connect(pTWRohrInt, pKreuzTW, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(pKreuzTW, pTWWRohrInt, ImageSubType.TW_Rohr, Medium.TWK, 0);

                // insert TW Module
                BuildLeftArmatureGroupTW(pKreuzTW, iPosARing, iRingXPos, iTW);
                BuildRightArmatureGroupTW(pKreuzTW, iPosARing, iRingXPos, iTW);
            }
            else		// dynamische Elemente
            {
                BuildArmatureGroupTW_HYG(iPosARing, iRingXPos, iTW);
            }

            // Column base for the TWZ angle and end pieces. It stays 0 unless the hygienic TWW
            // builder returns a column, or it is set to iInlinerXPos − 1 further down.
            int iPrevInlX = 0;
            // The static TWW chain is built only when TWW is not hygienic; which group builders
            // are used then follows the TW hygiene flag.
            if (m_hygFlagTWW == Hyg.NO)
            {
                pTWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true);
                pKreuzTW = m_rc.setRaster_Cross(ImageSubType.TWW_Kreuz, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, iPosARing, iInlinerXPos, true);       // Kreuz ("hor Überstrom")
                m_rc.connect(pTWRohrInt, pKreuzTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true);       // Horizontale Interface unten
                m_rc.connect(pKreuzTW, pTWWRohrInt, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                // insert TWW Module
                if (!(m_hygFlagTW == Hyg.NO))
                {
                    BuildLeftArmatureGroupTWW_HYG(pKreuzTW, iPosARing, iInlinerXPos, true);
                    BuildRightArmatureGroupTWW_HYG(pKreuzTW, iPosARing, iInlinerXPos, true);
                }
                else
                {
                    BuildLeftArmatureGroupTWW(pKreuzTW, iPosARing, iInlinerXPos);
                    BuildRightArmatureGroupTWW(pKreuzTW, iPosARing, iInlinerXPos);
                }
            }
            else
            {
                // The dynamic hygienic builder places the TWW elements itself and returns the
                // column used later for the TWZ pieces.
                iPrevInlX = BuildRightArmatureGroupTWW_HYG_DYN1(iPosARing, iInlinerXPos, iARingYPos);
            }

            // With hygienic TWW, a return line is drawn only for the two UseCircTWW types; for all
            // others the layout ends here.
            if ((m_hygFlagTWW != Hyg.NO) && (m_propDataTW.m_bCircType != CircType.UseCircTWW_IL) && (m_propDataTW.m_bCircType != CircType.UseCircTWW))
                return;

            // Strand-connected circulation just runs the return straight through the left column,
            // with no armature.
            if (m_propDataTW.m_bCircType == CircType.StrandConnected)
            {
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, true);
                pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, true);
                m_rc.connect(pTWWRohrInt, pTWZRohrInt, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                return;
            }
            // When TWW is not flagged in m_lastMediumFlag, the return passes straight through.
            // Otherwise it turns at the ring row with an angle and ends in an angle end piece.
            if ((m_propDataTW.m_bCircType == CircType.UseCircTWW))	// Ringzurück mit Winkel (entweder danach ein TWW oder keine weiteren Angeschlossen, damit nicht unterbrechen)
            {
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, true);
                if (!hasMedium(m_lastMediumFlag, Medium.TWW))
                {
                    pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, true);
                    m_rc.connect(pTWWRohrInt, pTWZRohrInt, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    return;
                }

                // Example: with static TWW and iInlinerXPos 9, iPrevInlX becomes 8, so both angle
                // pieces sit at column 9, the TWW cross column.
                if ((m_hygFlagTWW == Hyg.NO))
                    iPrevInlX = iInlinerXPos - 1;
                pKreuzTW = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 1, true,
                iPosARing, iPrevInlX + 1, false, "roAng1_AS1R");
                m_rc.connect(pTWWRohrInt, pKreuzTW, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                Q_RasterObj_Base pKreuzTWZ = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.OBEN, PosX.posCenter, 0, true, iPosARing
                , iPrevInlX + 1, true, "roT1_AS1R");
                m_rc.connect(pKreuzTW, pKreuzTWZ, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                return;
            }
            // Inliner-type return in the centre column. It is a straight pipe unless TWW is
            // flagged in m_lastMediumFlag; in that case it ends at the inliner end piece in column
            // iPrevInlX (8 for a static TWW at column 9).
            if ((m_propDataTW.m_bCircType == CircType.Inliner) || (m_propDataTW.m_bCircType == CircType.UseCircTWW_IL))	// Ringzurück senkrecht durch den Strang
            {
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true);
                if (!hasMedium(m_lastMediumFlag, Medium.TWW))
                {
                    pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true);
                    m_rc.connect(pTWWRohrInt, pTWZRohrInt, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
                else
                {
                    if (m_hygFlagTWW == Hyg.NO)
                        iPrevInlX = iInlinerXPos - 1;
                    pTWZRohrInt = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_ZirkInlinerEndeDG, Medium.TWZ, 0, Angle.OBEN, PosX.posCenter, 0, true, iPosARing, iPrevInlX, true);
                    m_rc.connect(pTWWRohrInt, pTWZRohrInt, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
            }
            else						// Ringrückleitung links zusätzlich
            {
                // All remaining circulation types get a TWZ cross at iTWZPos with groups on both
                // sides.
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, true);
                pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, true);
                pKreuzTW = m_rc.setRaster_Cross(ImageSubType.TWZ_Kreuz, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, iPosARing, iTWZPos, true);       // Kreuz ("hor Überstrom")

                m_rc.connect(pTWWRohrInt, pKreuzTW, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                m_rc.connect(pKreuzTW, pTWZRohrInt, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                // insert TWZ Module
                if (!(m_hygFlagTW == Hyg.NO))
                {
                    BuildLeftArmatureGroupTWZ_HYG(pKreuzTW, iPosARing, iTWZPos);
                    BuildRightArmatureGroupTWZ_HYG(pKreuzTW, iPosARing, iTWZPos);

                }
                else
                {
                    BuildLeftArmatureGroupTWZ(pKreuzTW, iPosARing, iTWZPos);
                    BuildRightArmatureGroupTWZ(pKreuzTW, iPosARing, iTWZPos);
                }
            }
        }

        /// <summary>
        /// Cross-piece variant on the TWK and TWW lines with both groups attached, and no
        /// interruption pieces for a last strand. Its TWW circulation handling and TWZ return match
        /// AS3L.
        /// </summary>
        private void AS3M()
        {
            //** Design **
            //  
            //       | 
            //  0    Ra	    <-Rundung links zur Füllung des Ecks 
            //       | TW-    
            //  1	o-------?   <-(indirecte Anbindung TW unten), links		
            //       | TWW
            //  2	o-------?   <-Ringleitung Speicher, links
            //       | TWZ    
            //  3	o-------?   <-(indirecte Anbindung TWZ unten), links	
            //           
            //       <--8--> <--9--> <--10-> <--11-> <-12->
            //             T

            PosY iPosARing;
            int iRingXPos;
            int iTW;
            int iInlinerXPos;
            int iTWZPos;
            int iARingYPos;

            m_propDataTW.CalcOutLetPosition(out iPosARing, out iRingXPos, out iTW, out iInlinerXPos, out iTWZPos, out iARingYPos, m_hygFlagTW, m_hygFlagTWW);
            setQuderMinWidthsStd();

            if (m_bOnlyInitQuaderWidthMinWhileAssemble)       // Adaption of Width only: no assemble!
                return;

            HelpString = "AS3M()";
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            Q_RasterObj_Base pTWRohrInt;
            Q_RasterObj_Base pKreuzTW;
            Q_RasterObj_Base pTWWRohrInt;
            Q_RasterObj_Base pTWZRohrInt;
            Q_RasterObj_Base pZirkInlType;
            Q_RasterObj_Base pAbzTW;
            Q_RasterObj_Base pPrevInl;
            int iPrevInlinerXPos;

            // Same inliner column rule as in AS3L: one column right for original allocation,
            // otherwise one column left.
            if (m_propDataTW.m_Allocation == Allocation.originalbestückung)
                iPrevInlinerXPos = iInlinerXPos + 1;
            else
                iPrevInlinerXPos = iInlinerXPos - 1;

            if ((m_hygFlagTW == Hyg.NO))     // links gespeist
            {
                // The two interfaces for the cold line are stored in pTWWRohrInt and pTWZRohrInt;
                // they are still TWK pipes.
                pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, 0, true);
                pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posNext, 1, true);
                pKreuzTW = m_rc.setRaster_Cross(ImageSubType.TW_Kreuz, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, iPosARing, iRingXPos, true);       // Kreuz ("hor Überstrom")
                m_rc.connect(pTWWRohrInt, pKreuzTW, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(pKreuzTW, pTWZRohrInt, ImageSubType.TW_Rohr, Medium.TWK, 0);

                // insert TW Module
                BuildLeftArmatureGroupTW(pKreuzTW, iPosARing, iRingXPos, iTW);
                BuildRightArmatureGroupTW(pKreuzTW, iPosARing, iRingXPos, iTW);
            }
            else		// dynamische Elemente
            {
                BuildArmatureGroupTW_HYG(iPosARing, iRingXPos, iTW);
            }

            pTWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true);
            pKreuzTW = m_rc.setRaster_Cross(ImageSubType.TWW_Kreuz, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, iPosARing, iInlinerXPos, true);

            // Inliner circulation inserts the inliner end piece below the TWW cross. Other
            // non-None types insert the circulation connection, and None gives a direct pipe.
            if ((m_propDataTW.m_bCircType == CircType.Inliner))      // circulation by inliner
            {
                pPrevInl = m_rc.setRaster_Armature(ImageSubType.TWW_ZirkInlinerEndeDG, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, iPosARing, iPrevInlinerXPos, true);
                m_rc.connect(pTWRohrInt, pPrevInl, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(pPrevInl, pKreuzTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else if (m_propDataTW.m_bCircType != CircType.None)     // circulation used
            {
                pZirkInlType = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, iPosARing, iARingYPos, true);
                m_rc.connect(pTWRohrInt, pZirkInlType, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(pZirkInlType, pKreuzTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
                m_rc.connect(pTWRohrInt, pKreuzTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            pTWWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true);       // Horizontale Interface unten
            m_rc.connect(pKreuzTW, pTWWRohrInt, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // insert TWW Module
            if ((m_hygFlagTW == Hyg.NO))
            {
                BuildLeftArmatureGroupTWW(pKreuzTW, iPosARing, iInlinerXPos);
                BuildRightArmatureGroupTWW(pKreuzTW, iPosARing, iInlinerXPos);
            }
            else
            {
                BuildLeftArmatureGroupTWW_HYG(pKreuzTW, iPosARing, iInlinerXPos, true);
                BuildRightArmatureGroupTWW_HYG(pKreuzTW, iPosARing, iInlinerXPos, true);
            }

            // The return line is built exactly as in AS3L: centre column with an inliner end
            // piece, or left column with a T and an optional circulation connection.
            if ((m_propDataTW.m_bCircType == CircType.Inliner) || (m_propDataTW.m_bCircType == CircType.UseCircTWW_IL))	// Ringzurück senkrecht durch den Strang
            {
                pTWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true);
                pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true);
                pAbzTW = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_ZirkInlinerEndeDG, Medium.TWZ, 0, Angle.OBEN, PosX.posCenter, 0, true, iPosARing, iPrevInlinerXPos, true);
                m_rc.connect(pTWRohrInt, pAbzTW, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

            }
            else						// Ringrückleitung 
            {
                pTWRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, true);
                pTWZRohrInt = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, true);
                pAbzTW = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 1, true, iPosARing, iARingYPos, true);
                m_rc.connect(pTWRohrInt, pAbzTW, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                //insert TWZ Module
                if (m_propDataTW.m_bCircType != CircType.None)
                {
                    pZirkInlType = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, iPosARing, iARingYPos, true);
                    m_rc.connect(pAbzTW, pZirkInlType, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
                m_rc.connect(pAbzTW, pTWZRohrInt, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }

        /// <summary>
        /// Passes 8, 8, 2 for original allocation and 5, 5, 2 otherwise. All three layouts call it
        /// before their width-only early return.
        /// </summary>
        private void setQuderMinWidthsStd()
        {
            if (m_propDataTW.m_Allocation == Allocation.originalbestückung)
                setQuderMinWidths(8, 8, 2);
            else
                setQuderMinWidths(5, 5, 2);
        }

        /// <summary>
        /// Only case 0 can return true. It needs TWW groups missing on at least one side, a
        /// hygienic TW line, original allocation, flat-connected circulation and an access other
        /// than the middle. Every other Nr returns false.
        /// </summary>
        private bool SpecialCase(int Nr)
        {
            // some special cases where we need even widths
            int iNr = Nr;
            switch (iNr)
            {
                case 0:
                    if (!m_bTWWLeft || !m_bTWWRight)
                    {
                        if ((m_hygFlagTW != Hyg.NO) &&
                            (m_propDataTW.m_Allocation == Allocation.originalbestückung)
                            && (m_propDataTW.m_bCircType == CircType.FlatConnected)
                            && (m_propDataTW.m_Access != Access.accessMid))
                            return true;
                    }
                    break;
            }

            return false;
        }
    }
}
