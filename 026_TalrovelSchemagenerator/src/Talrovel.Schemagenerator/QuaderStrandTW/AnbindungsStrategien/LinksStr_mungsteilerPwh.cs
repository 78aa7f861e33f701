/*
 * Builds the left-hand warm-water layout with two flow-splitter tees on Qs.m_rc. The riser passes
 * from the bottom interface through tees on rows 6 and 7, and each tee feeds one strand that
 * leaves to the left through an end armature, a root and an elbow or tee.
 * HasSingleRightSideConsumerPwh and HasSingleLeftSideConsumerPwh decide whether a strand ends in a
 * tee on row 9 or in an elbow and edge interface on row 8. Nullable locals carry that choice down
 * to the final wiring of the row-9 interfaces. The top of the riser depends on IsLetzterStrangPwh
 * and IsIsLetzterStrangPwhInliner.
 */
using System;
using Talrovel.Schemagenerator;

namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien {
    public class LinksStrömungsteilerPwh : Abwicklung {
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs) {

            // Row of the upper splitter tee and strand 2; strand 1 uses one row lower (6).
            Int32 Bann_Strategie_TWW_Z = 7;
            // Row 8, where strands turn out to the edges when no single-side consumer applies; the
            // ring interfaces use one more (9).
            Int32 Bann_Strategie_TWW_Boden = Bann_Strategie_TWW_Z + 1;


            Qs.HelpString = "LinksStrömungsteilerPwh";


            //Medium und Raster
            Q_RasterObj_Interface if1 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posBottom, 0, true, false);
            Q_RasterObj_Interface if2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posNext, 1, true, false);

            Q_RasterObj_T tStrInFeedt1 = Qs.m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posBottom, Bann_Strategie_TWW_Z-1, true, "strömungsTeilerUntenSt1");
            Qs.m_rc.connect(if1, tStrInFeedt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_T tStrFeedt2 = Qs.m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posBottom, Bann_Strategie_TWW_Z, true, "strömungsTeilerObenSt2");
            Qs.m_rc.connect(tStrInFeedt1, tStrFeedt2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // When this is the last strand the riser is closed here and if2 stays unconnected;
            // otherwise the upper tee continues to if2.
            if (Qs.IsLetzterStrangPwh())
            {
                // Inliner case: armature at row 10 and end piece at row 11 (8 + 3); otherwise a
                // single splitter end piece at row 10.
                if (Qs.IsIsLetzterStrangPwhInliner())
                {
                    Q_RasterObj_Armature roArmZ = Qs.m_rc.setRaster_Armature(ImageSubType.TWW_ZirkInlinerEndeDG, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, Bann_Strategie_TWW_Z + 3, true);
                    Q_RasterObj_ArmatureEnd endStück = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Endstueck, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posBottom, Bann_Strategie_TWW_Boden + 3, true, "endStück");
                    Qs.m_rc.connect(tStrFeedt2, roArmZ, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    Qs.m_rc.connect(roArmZ, endStück, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
                else
                {
                    Q_RasterObj_ArmatureEnd endStück = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_ZirkEndeTeiler, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, Bann_Strategie_TWW_Z + 3, true, "endStück");
                    Qs.m_rc.connect(tStrFeedt2, endStück, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }

            }
            else
            {
                Qs.m_rc.connect(tStrFeedt2, if2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            // Strand 1 leaves the lower tee for an end armature of type m_VAVTWW at left column 2,
            // row 6.
            Q_RasterObj_ArmatureEnd Vav1End = Qs.m_rc.setRaster_ArmatureEnd(Qs.m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posBottom, Bann_Strategie_TWW_Z-1, true, "armaturSt1End");
            Qs.m_rc.connect(tStrInFeedt1, Vav1End, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // rVav1 is a root at column 3 and is connected only onward to the elbow at column 4;
            // nothing in this method links it to Vav1End.
            Q_RasterObj_Root rVav1 = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 3, true, PosY.posBottom, Bann_Strategie_TWW_Z-1, true, "rootSt1");
            Q_RasterObj_Angle wObenRVAV1 = Qs.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 4, true, PosY.posBottom, Bann_Strategie_TWW_Z-1, true, "winkelObenSt1");
            Qs.m_rc.connect(rVav1, wObenRVAV1, ImageSubType.TWW_Rohr, Medium.TWW, 0);


            //MUSS RECHTSSEITIG, DA VAV ÜBER 4 ETAGEN LÄUFT!!
            Q_RasterObj_T tStrasseSt1 = null;
            // With a single right-side consumer strand 1 ends in a tee at row 9 that later feeds
            // strangLinksRingIf; otherwise an elbow at row 8 runs to the left-edge interface.
            if (Qs.HasSingleRightSideConsumerPwh())
            {
                tStrasseSt1 = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 4, true, PosY.posBottom, Bann_Strategie_TWW_Boden + 1, true, "tStückRausSt1Rechts");
                Qs.m_rc.connect(wObenRVAV1, tStrasseSt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
                Q_RasterObj_Angle wStrasseSt1 = Qs.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posLeft, 4, true, PosY.posBottom, Bann_Strategie_TWW_Boden, true, "winkelRausSt1");
                Qs.m_rc.connect(wObenRVAV1, wStrasseSt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Interface strangRechtsRingIf2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.OBEN, PosX.posLeftMax, 0, true, PosY.posBottom, Bann_Strategie_TWW_Boden, false, false);
                Qs.m_rc.connect(wStrasseSt1, strangRechtsRingIf2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            //zweiter Strang (Strang mit gleichem Durchfluss wie erster)
            Q_RasterObj_ArmatureEnd Vav2End = Qs.m_rc.setRaster_ArmatureEnd(Qs.m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 2, true, PosY.posBottom, Bann_Strategie_TWW_Z, true, "armaturSt2End");
            // Strand 2 mirrors strand 1 from the upper tee, one row higher, at row 7.
            Qs.m_rc.connect(tStrFeedt2, Vav2End, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Root rVav2 = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 3, true, PosY.posBottom, Bann_Strategie_TWW_Z, true, "winkelObenRootSt2");
            Q_RasterObj_T tStrasseSt2 = null;
            Q_RasterObj_T tStrasseSt1Rechts = null;

            // A single left-side consumer is tested first, so when both tests hold strand 2 gets
            // the row-9 tee and tStrasseSt1Rechts stays null.
            if (Qs.HasSingleLeftSideConsumerPwh())
            {
                tStrasseSt2 = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 3, true, PosY.posBottom, Bann_Strategie_TWW_Boden + 1, true, "tStückRausSt2Links");
                Qs.m_rc.connect(rVav2, tStrasseSt2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else if (Qs.HasSingleRightSideConsumerPwh())
            {
                // This tee at row 8 is wired straight to the right-edge interface, so the later
                // wiring skips strangRechtsRingIf for this case.
                tStrasseSt1Rechts = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posLeft, 3, true, PosY.posBottom, Bann_Strategie_TWW_Boden, true, "tStückRausSt2Rechts");
                Qs.m_rc.connect(rVav2, tStrasseSt1Rechts, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Interface strangLinksRingIf2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, Bann_Strategie_TWW_Boden, false, false);
                Qs.m_rc.connect(tStrasseSt1Rechts, strangLinksRingIf2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
                // Without any single-side consumer strand 2 turns at an elbow on row 8 and ends at
                // the right-edge interface.
                Q_RasterObj_Angle wStrasseSt2 = Qs.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posLeft, 3, true, PosY.posBottom, Bann_Strategie_TWW_Boden, true, "winkelRausSt2");
                Qs.m_rc.connect(rVav2, wStrasseSt2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Interface strangLinksRingIf2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, Bann_Strategie_TWW_Boden, false, false);
                Qs.m_rc.connect(wStrasseSt2, strangLinksRingIf2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            // The row-9 interfaces at both edges and a root at right column 1 are created in every
            // case; which of them get connected follows from the nullable tees above.
            Q_RasterObj_Interface strangRechtsRingIf = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, Bann_Strategie_TWW_Boden + 1, false, false, "strangRechtsRingIf");
            Q_RasterObj_Root strangLinksRingRoot = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, Bann_Strategie_TWW_Boden + 1, true, "strangLinksRingRoot");
            Q_RasterObj_Interface strangLinksRingIf = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, Bann_Strategie_TWW_Boden + 1, false, false, "strangLinksRingIf");
            // tStrasseSt1 is non-null only when HasSingleRightSideConsumerPwh held; then the
            // strand-1 tee feeds the right-edge interface and strangLinksRingRoot stays
            // unconnected.
            if (tStrasseSt1 != null)
            {
                Qs.m_rc.connect(tStrasseSt1, strangLinksRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {

                Qs.m_rc.connect(strangLinksRingRoot, strangLinksRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }


            //3. Kopie angepasst (gleiche Art der Zirku; VAV negativ-Zirku: mit linken hin und rechten zurück; Inliner-Zirku??)

            if (tStrasseSt2 != null)
            {
                // Only when strand 2 got its row-9 tee is it joined to the left-edge interface at
                // row 9.
                Qs.m_rc.connect(tStrasseSt2, strangRechtsRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else if (tStrasseSt1Rechts != null)
            {
                //bereits verbunden
            }
            else
            {
                // With no strand-2 tee at all, a new root at left column 0 feeds the left-edge
                // interface instead.
                Q_RasterObj_Root strangRechtsRingRoot = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 0, true, PosY.posBottom, Bann_Strategie_TWW_Boden + 1, true, "strangRechtsRingRoot");
                Qs.m_rc.connect(strangRechtsRingRoot, strangRechtsRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

        }
    }
}
