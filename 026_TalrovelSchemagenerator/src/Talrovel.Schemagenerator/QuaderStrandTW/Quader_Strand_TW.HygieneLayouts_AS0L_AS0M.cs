/*
 * Builds pipe-strand schematics in a raster by placing parts into a Q_RasterContainer and linking
 * them with connect calls. Each method first computes outlet data and minimum widths, and returns
 * early when only the width pass is wanted. Otherwise it puts a fresh container into the shared
 * m_rc field and draws a full-width background line at the bottom. It then lays out one section
 * per medium: TWK, then TWW, then TWZ when the m_bCircType value calls for it. AS0L branches with
 * tee pieces toward the left only, while AS0M uses cross pieces and builds a horizontal run on
 * both the right and the left.
 */
namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {

        /// <summary>
        /// One-sided layout. In each medium section, a tee on the vertical run feeds a single
        /// horizontal run that ends at left column 7.
        /// </summary>
        void AS0L()
        {
            PosY outletPosY;
            int outletX, outletY, outletWidthWW, outletWidthW, outletDBohrCirculation;
            // Runs before the width setup and the early return, so it is called even during the
            // width-only pass, with both hygiene flags passed in.
            m_propDataTW.CalcOutLetPosition(out outletPosY, out outletX, out outletY, out outletWidthWW, out outletWidthW, out outletDBohrCirculation, m_hygFlagTW, m_hygFlagTWW);
            setQuderMinWidthsStd();//---m_widthMinL hier gesetzt
            // In the width-only pass the method stops here. No container is created, and m_rc
            // keeps whatever it held before.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble) return;
            HelpString = "AS1R()";

            // Replaces m_rc with a container sized by the quader height and the left and right
            // widths. Every later set and connect call goes into this new container, so nothing
            // from an earlier layout carries over.
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            // z is the top-row offset of the TWK horizontal run and x is the column of its first
            // circulation tee. Both are reset before the TWW section.
            int z = 2; int x = 3;
            Q_RasterObj_Base bottomStart, nextInterface, pT1, pArm, pTmid, topVor, topEnd, pT2, bottomEnd, pVAV, pTundVAV;
            ImageSubType i2, i3;
            // Picks the images for the two circulation tees from the dynamic flag. They are placed
            // only when m_bUseCircTW is set.
            if (m_propDataTW.m_bDynamicStroemungsteilerTW) {
                i2 = ImageSubType.TW_ZwangsAbzweig_dyn;
                i3 = ImageSubType.TW_ZwangsAbzweig_dyn2;
            } else {
                i2 = ImageSubType.TW_ZwangsAbzweig;
                i3 = ImageSubType.TW_ZwangsAbzweig2;
            }
            // The vertical TWK run sits at right column 1. It starts at an interface on the bottom
            // row and leads to an interface at the posNext position, with offset 1.
            bottomStart = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, 0, true, false);
            nextInterface = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posNext, 1, true, false);
            // The branch tee sits in the top row at offset z, on the same column as the vertical
            // run. It joins the vertical run to the horizontal run.
            pT2 = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posTop, z, true);

            // For the last strand, an interruption armature at left column 2 is placed after the
            // tee. Otherwise topVor is the tee itself, so the connect calls below work the same in
            // both cases.
            if (m_bLastTW) {
                topVor = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posTop, z, true); m_rc.connect(pT2, topVor, ImageSubType.TW_Rohr, Medium.TWK, 0);
            } else {
                topVor = pT2;
            }
            // The horizontal run always ends at left column 7 in row z. In the non-circulation
            // case it is a straight pipe to this end.
            topEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeft, 7, true, PosY.posTop, z, true);
            if (m_propDataTW.m_bUseCircTW) {
                // The circulation chain runs topVor → pT1 → pTmid → topEnd along row z. With z=2
                // and x=3, the tees sit at left columns 3 and 4.
                pT1 = m_rc.setRaster_T(i2, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, x, true, PosY.posTop, z, true); m_rc.connect(topVor, pT1, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pTmid = m_rc.setRaster_T(i3, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, x + 1, true, PosY.posTop, z, true); m_rc.connect(pT1, pTmid, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(pTmid, topEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
                // Each tee gets an armature of type m_VAVTW one row further on (z+1 = 3) and an
                // end piece at fixed row 4. This gives two vertical stubs hanging off the
                // horizontal run.
                pArm = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, x, true, PosY.posTop, z + 1, true); m_rc.connect(pT1, pArm, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pVAV = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, x + 1, true, PosY.posTop, z + 1, true); m_rc.connect(pTmid, pVAV, ImageSubType.TW_Rohr, Medium.TWK, 0);
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, x, true, PosY.posTop, 4, true); m_rc.connect(pArm, bottomEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pTundVAV = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, x + 1, true, PosY.posTop, 4, true); m_rc.connect(pVAV, pTundVAV, ImageSubType.TW_Rohr, Medium.TWK, 0);
            } else {
                m_rc.connect(topVor, topEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            // The vertical pipes are linked last: from the bottom interface into the tee, then
            // from the tee on to the next interface. This makes the tee the junction of three
            // pipes.
            m_rc.connect(bottomStart, pT2, ImageSubType.TW_Rohr, Medium.TWK, 0); //Rohr erzeugen von unten erster einsatzstarten bis einsatzenden
            m_rc.connect(pT2, nextInterface, ImageSubType.TW_Rohr, Medium.TWK, 0);
            // The TWW section uses top-row offset 1 and center column 0. Its circulation tees are
            // at fixed left columns 5 and 6 rather than at x.
            z = 1; x = 3;
            bottomStart = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true, false);
            nextInterface = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true, false);
            pT2 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posTop, z, true);
            // Same last-strand rule as for TWK: an interruption armature at left column 2, or else
            // the horizontal run starts at the tee itself.
            if (m_bLastTW) {
                topVor = m_rc.setRaster_Armature(ImageSubType.TWW_Unterbrechung, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posTop, z, true); m_rc.connect(pT2, topVor, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            } else {
                topVor = pT2;
            }
            topEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 7, true, PosY.posTop, z, true);
            // TWW circulation depends on m_bCircType being UseCircTWW, not on m_bUseCircTW. It
            // always uses the dyn tee images, whatever the dynamic flag says.
            if (m_propDataTW.m_bCircType == CircType.UseCircTWW) {
                pT1 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 5, true, PosY.posTop, z, true); m_rc.connect(topVor, pT1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pTmid = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 6, true, PosY.posTop, z, true); m_rc.connect(pT1, pTmid, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(pTmid, topEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                // The armatures go in row z+2 = 3 and the end pieces in row 4. These are the same
                // rows the TWK stubs use, even though TWW runs at row 1.
                pArm = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 5, true, PosY.posTop, z + 2, true); m_rc.connect(pT1, pArm, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pVAV = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 6, true, PosY.posTop, z + 2, true); m_rc.connect(pTmid, pVAV, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 5, true, PosY.posTop, 4, true); m_rc.connect(pArm, bottomEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pTundVAV = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 6, true, PosY.posTop, 4, true); m_rc.connect(pVAV, pTundVAV, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            } else {
                m_rc.connect(topVor, topEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            // The vertical TWW pipes are connected after the horizontal part, just as in the TWK
            // section.
            m_rc.connect(bottomStart, pT2, ImageSubType.TWW_Rohr, Medium.TWW, 0); //Rohr erzeugen von unten erster einsatzstarten bis einsatzenden
            m_rc.connect(pT2, nextInterface, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // A TWZ section is added for StrandConnected, FlatConnected or UseCircTWW. For any
            // other circulation type only TWK and TWW are drawn.
            if (m_propDataTW.m_bCircType == CircType.StrandConnected || m_propDataTW.m_bCircType == CircType.FlatConnected | m_propDataTW.m_bCircType == CircType.UseCircTWW) {
                // Each medium's horizontal run uses its own top-row offset: TWZ 0, TWW 1, TWK 2.
                int z2 = 0;
                bottomStart = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, true, false);
                nextInterface = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, true, false);
                // The vertical TWZ run sits at left column 1. Its tee leads straight to an end at
                // left column 7, with no circulation tees or armatures.
                pT2 = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posTop, z2, true);
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 7, true, PosY.posTop, z2, true);
                m_rc.connect(pT2, bottomEnd, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                m_rc.connect(bottomStart, pT2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                m_rc.connect(pT2, nextInterface, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }

        /// <summary>
        /// Two-sided layout. In each medium section, a cross piece on the vertical run feeds one
        /// horizontal run ending at right column 7 and another ending at left column 7.
        /// </summary>
        void AS0M()
        {
            PosY outletPosY;
            int outletX, outletY, outletWidthWW, outletWidthW, outletDBohrCirculation;
            // As in AS0L, outlet data is computed before the early return.
            m_propDataTW.CalcOutLetPosition(out outletPosY, out outletX, out outletY, out outletWidthWW, out outletWidthW, out outletDBohrCirculation, m_hygFlagTW, m_hygFlagTWW);
            setQuderMinWidthsStd();//---m_widthMinL hier gesetzt
            if (m_bOnlyInitQuaderWidthMinWhileAssemble) return;
            HelpString = "AS1R()";

            // Creates a fresh container in m_rc, so the two-sided layout never mixes with an
            // earlier one.
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            int z = 2; int x = 3;
            Q_RasterObj_Base bottomStart, nextInterface, pK, pT1, pTmid, pArm, topEnd, bottomEnd, pVAV, pTundVAV;
            bottomStart = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, 0, true, false);
            nextInterface = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posNext, 1, true, false);
            // The TWK cross at right column 1, row z, is shared by the right and left runs. pK is
            // therefore not reassigned until the TWW section.
            pK = m_rc.setRaster_Cross(ImageSubType.TW_Kreuz, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posTop, z, true);

            // For the right-hand run the first tee uses the "3" image variant. The second tee uses
            // the same "2" variant as AS0L.
            ImageSubType i2, i3;
            if (m_propDataTW.m_bDynamicStroemungsteilerTW) {
                i2 = ImageSubType.TW_ZwangsAbzweig_dyn3;
                i3 = ImageSubType.TW_ZwangsAbzweig_dyn2;
            } else {
                i2 = ImageSubType.TW_ZwangsAbzweig3;
                i3 = ImageSubType.TW_ZwangsAbzweig2;
            }
            // The right-hand run ends at right column 7. Its circulation tees are at right columns
            // x and x+1, which are 3 and 4.
            topEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, z, true);
            // This mirrors the AS0L circulation chain, with columns counted from the right:
            // armatures in row z+1 = 3 of type m_VAVTW, and ends in row 4.
            if (m_propDataTW.m_bUseCircTW) {
                pT1 = m_rc.setRaster_T(i2, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, x, true, PosY.posTop, z, true); m_rc.connect(pK, pT1, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pTmid = m_rc.setRaster_T(i3, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, x + 1, true, PosY.posTop, z, true); m_rc.connect(pT1, pTmid, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(pTmid, topEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pArm = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posRight, x, true, PosY.posTop, z + 1, true); m_rc.connect(pT1, pArm, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pVAV = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posRight, x + 1, true, PosY.posTop, z + 1, true); m_rc.connect(pTmid, pVAV, ImageSubType.TW_Rohr, Medium.TWK, 0);
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posRight, x, true, PosY.posTop, 4, true); m_rc.connect(pArm, bottomEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pTundVAV = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posRight, x + 1, true, PosY.posTop, 4, true); m_rc.connect(pVAV, pTundVAV, ImageSubType.TW_Rohr, Medium.TWK, 0);
            } else {
                // Without circulation, a straight pipe runs from the cross to the right-hand end.
                m_rc.connect(pK, topEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            m_rc.connect(bottomStart, pK, ImageSubType.TW_Rohr, Medium.TWK, 0); //Rohr erzeugen von unten erster einsatzstarten bis einsatzenden
            m_rc.connect(pK, nextInterface, ImageSubType.TW_Rohr, Medium.TWK, 0);
            // Switches the tee images back to the AS0L pair for the left-hand run.
            if (m_propDataTW.m_bDynamicStroemungsteilerTW) {
                i2 = ImageSubType.TW_ZwangsAbzweig_dyn;
                i3 = ImageSubType.TW_ZwangsAbzweig_dyn2;
            } else {
                i2 = ImageSubType.TW_ZwangsAbzweig;
                i3 = ImageSubType.TW_ZwangsAbzweig2;
            }
            // Reassigning topEnd and the tee variables does not remove the right-hand parts, which
            // are already placed in the container.
            topEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeft, 7, true, PosY.posTop, z, true);
            // The left-hand chain starts from the same cross pK, with tees at left columns 3 and
            // 4, armatures in row 3 and ends in row 4.
            if (m_propDataTW.m_bUseCircTW) {
                pT1 = m_rc.setRaster_T(i2, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, x, true, PosY.posTop, z, true); m_rc.connect(pK, pT1, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pTmid = m_rc.setRaster_T(i3, Medium.TWK, 0, Angle.RECHTS, PosX.posLeft, x + 1, true, PosY.posTop, z, true); m_rc.connect(pT1, pTmid, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(pTmid, topEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pArm = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, x, true, PosY.posTop, z + 1, true); m_rc.connect(pT1, pArm, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pVAV = m_rc.setRaster_Armature(m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, x + 1, true, PosY.posTop, z + 1, true); m_rc.connect(pTmid, pVAV, ImageSubType.TW_Rohr, Medium.TWK, 0);
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, x, true, PosY.posTop, 4, true); m_rc.connect(pArm, bottomEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
                pTundVAV = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, x + 1, true, PosY.posTop, 4, true); m_rc.connect(pVAV, pTundVAV, ImageSubType.TW_Rohr, Medium.TWK, 0);
            } else {
                // Without circulation, the cross is linked straight to the left-hand end at column
                // 7.
                m_rc.connect(pK, topEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            m_rc.connect(bottomStart, pK, ImageSubType.TW_Rohr, Medium.TWK, 0); //Rohr erzeugen von unten erster einsatzstarten bis einsatzenden
            m_rc.connect(pK, nextInterface, ImageSubType.TW_Rohr, Medium.TWK, 0);
            // The TWW section uses row offset 1 and center column 0. Its cross is shared by the
            // right and left TWW runs.
            z = 1; x = 3;
            bottomStart = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, true, false);
            nextInterface = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, true, false);
            pK = m_rc.setRaster_Cross(ImageSubType.TWW_Kreuz, Medium.TWW, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posTop, z, true);
            // The right-hand TWW run ends at right column 7. With UseCircTWW, its tees sit at
            // right columns 5 and 6, and the first one uses the dyn3 image.
            topEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, z, true);
            if (m_propDataTW.m_bCircType == CircType.UseCircTWW) {
                pT1 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn3, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 5, true, PosY.posTop, z, true); m_rc.connect(pK, pT1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pTmid = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 6, true, PosY.posTop, z, true); m_rc.connect(pT1, pTmid, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(pTmid, topEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                // The armatures go in row z+2 = 3 and the ends in row 4, matching the TWK rows.
                pArm = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 5, true, PosY.posTop, z + 2, true); m_rc.connect(pT1, pArm, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pVAV = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 6, true, PosY.posTop, z + 2, true); m_rc.connect(pTmid, pVAV, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 5, true, PosY.posTop, 4, true); m_rc.connect(pArm, bottomEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pTundVAV = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 6, true, PosY.posTop, 4, true); m_rc.connect(pVAV, pTundVAV, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            } else {
                m_rc.connect(pK, topEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            // The vertical TWW pipes are linked through the cross after the right-hand run has
            // been built.
            m_rc.connect(bottomStart, pK, ImageSubType.TWW_Rohr, Medium.TWW, 0); //Rohr erzeugen von unten erster einsatzstarten bis einsatzenden
            m_rc.connect(pK, nextInterface, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            // The left-hand TWW run ends at left column 7 and reuses the same cross pK.
            topEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 7, true, PosY.posTop, z, true);
            if (m_propDataTW.m_bCircType == CircType.UseCircTWW) {
                // The left-hand TWW tees are at left columns 5 and 6 and use the same image pair
                // as in AS0L.
                pT1 = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 5, true, PosY.posTop, z, true); m_rc.connect(pK, pT1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pTmid = m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 6, true, PosY.posTop, z, true); m_rc.connect(pT1, pTmid, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(pTmid, topEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pArm = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 5, true, PosY.posTop, z + 2, true); m_rc.connect(pT1, pArm, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pVAV = m_rc.setRaster_Armature(m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 6, true, PosY.posTop, z + 2, true); m_rc.connect(pTmid, pVAV, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 5, true, PosY.posTop, 4, true); m_rc.connect(pArm, bottomEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                pTundVAV = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 6, true, PosY.posTop, 4, true); m_rc.connect(pVAV, pTundVAV, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            } else {
                m_rc.connect(pK, topEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            m_rc.connect(bottomStart, pK, ImageSubType.TWW_Rohr, Medium.TWW, 0); //Rohr erzeugen von unten erster einsatzstarten bis einsatzenden
            m_rc.connect(pK, nextInterface, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            // The TWZ section follows the same circulation-type rule as in AS0L, so other types
            // get no TWZ section.
            if (m_propDataTW.m_bCircType == CircType.StrandConnected || m_propDataTW.m_bCircType == CircType.FlatConnected | m_propDataTW.m_bCircType == CircType.UseCircTWW) {
                int z2 = 0;
                bottomStart = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, true, false);
                nextInterface = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, true, false);
                // The TWZ cross is at left column 1 in row offset 0. It feeds a plain pipe to each
                // side, with no circulation parts.
                pK = m_rc.setRaster_Cross(ImageSubType.TWZ_Kreuz, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 1, true, PosY.posTop, z2, true);
                // The first TWZ end is at right column 7. A second end at left column 7 follows,
                // so the TWZ line spans both sides.
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, z2, true); m_rc.connect(pK, bottomEnd, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                m_rc.connect(bottomStart, pK, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                m_rc.connect(pK, nextInterface, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                // The left-hand TWZ end is reassigned into bottomEnd. The right-hand end is
                // already in the container and keeps its connection.
                bottomEnd = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 7, true, PosY.posTop, z2, true);
                m_rc.connect(pK, bottomEnd, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                m_rc.connect(bottomStart, pK, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                m_rc.connect(pK, nextInterface, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }
    }
}
