/*
 * Builds the right-hand counterpart of the left flow-splitter layout on Qs.m_rc. The riser runs
 * through splitter tees on rows 6 and 7, oriented Angle.OBEN, and each tee feeds a strand on
 * PosX.posRight columns through an end armature, a root and an elbow or tee.
 * HasSingleRightSideConsumerPwh and HasSingleLeftSideConsumerPwh choose the strand exits and the
 * row-9 edge wiring, with nullable tees carrying that choice to the end of the method. The side
 * tested for each strand is swapped relative to the left layout.
 */
using Talrovel.Schemagenerator;

namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien
{
    public class RechtsStrömungsteilerPwh : Abwicklung
    {
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {

            // Row of the upper splitter tee and strand 2; strand 1 and the lower tee use 6.
            int twwEtagenZaehler = 7;
            // Row 8 for the edge exits of the strands; the ring interfaces and roots use 9.
            int linksRingEtage = twwEtagenZaehler + 1;

            Qs.HelpString = "RechtsStrömungsteilerPwh";

            //Medium und Raster
            Q_RasterObj_Interface if1 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posBottom, 0, true, false);
            Q_RasterObj_Interface if2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posNext, 1, true, false);

            Q_RasterObj_T tStrInFeedt1 = Qs.m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, twwEtagenZaehler - 1, true, "strömungsTeilerUntenSt1");
            Qs.m_rc.connect(if1, tStrInFeedt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_T tStrFeedt2 = Qs.m_rc.setRaster_T(ImageSubType.TWW_ZwangsAbzweig_dyn2, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, twwEtagenZaehler, true, "strömungsTeilerObenSt2");
            Qs.m_rc.connect(tStrInFeedt1, tStrFeedt2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // For the last strand the riser is closed above the upper tee and if2 is left
            // unconnected; otherwise the upper tee continues to if2.
            if (Qs.IsLetzterStrangPwh())
            {
                if (Qs.IsIsLetzterStrangPwhInliner())
                {
                    // Inliner end: armature at row 10 and end piece at row 11 (7 + 4).
                    Q_RasterObj_Armature roArmZ = Qs.m_rc.setRaster_Armature(ImageSubType.TWW_ZirkInlinerEndeDG, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, twwEtagenZaehler + 3, true, "roArmZ");
                    Q_RasterObj_ArmatureEnd endStück = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Endstueck, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posBottom, twwEtagenZaehler + 4, true, "endStück");
                    Qs.m_rc.connect(tStrFeedt2, roArmZ, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    Qs.m_rc.connect(roArmZ, endStück, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
                else
                {
                    // Without an inliner the splitter end piece is placed at the literal row 10,
                    // equal to twwEtagenZaehler + 3.
                    Q_RasterObj_ArmatureEnd endStück = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_ZirkEndeTeiler, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, 10, true, "endStück");
                    Qs.m_rc.connect(tStrFeedt2, endStück, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }

            }
            else
            {
                Qs.m_rc.connect(tStrFeedt2, if2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            // Strand 1: end armature of type m_VAVTWW at right column 2, row 6, fed by the lower
            // tee.
            Q_RasterObj_ArmatureEnd Vav1End = Qs.m_rc.setRaster_ArmatureEnd(Qs.m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posBottom, twwEtagenZaehler - 1, true, "armaturSt1End");
            Qs.m_rc.connect(tStrInFeedt1, Vav1End, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            // rVav1 starts at right column 3 and is connected only to the elbow at column 4; its
            // exit is chosen further down.
            Q_RasterObj_Root rVav1 = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 3, true, PosY.posBottom, twwEtagenZaehler - 1, true, "rootSt1");
            Q_RasterObj_Angle wObenRVAV1 = Qs.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 4, true, PosY.posBottom, twwEtagenZaehler - 1, true, "winkelObenSt1");
            Qs.m_rc.connect(rVav1, wObenRVAV1, ImageSubType.TWW_Rohr, Medium.TWW, 0);


            //MUSS RECHTSSEITIG, DA VAV ÜBER 4 ETAGEN LÄUFT!!
            Q_RasterObj_T tStrasseSt1 = null;
            //zweiter Strang (Strang mit gleichem Durchfluss wie erster)
            Q_RasterObj_ArmatureEnd Vav2End = Qs.m_rc.setRaster_ArmatureEnd(Qs.m_propDataTW.m_VAVTWW, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posBottom, twwEtagenZaehler, true, "armaturSt2End");
            // Strand 2 repeats strand 1 one row higher, from the upper tee at row 7.
            Qs.m_rc.connect(tStrFeedt2, Vav2End, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Root rVav2 = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posBottom, twwEtagenZaehler, true, "winkelObenRootSt2");

            // The left-edge interface on row 8 is created before the branch so the left-consumer
            // and no-consumer cases can both end in it.
            Q_RasterObj_Interface strangLinksRingIf2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, linksRingEtage, false, false, "strangLinksRingIf2");
            Q_RasterObj_T tStrasseSt2 = null;
            Q_RasterObj_T tStrasseSt1Links = null;

            // A single right-side consumer is tested first; this case places a T object using the
            // TWW_Winkel subtype at row 9 that is later joined to strangLinksRingIf.
            if (Qs.HasSingleRightSideConsumerPwh())
            {
                tStrasseSt2 = Qs.m_rc.setRaster_T(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, PosY.posBottom, linksRingEtage + 1, true, "tStückRausSt2Rechts");
                Qs.m_rc.connect(rVav2, tStrasseSt2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else if (Qs.HasSingleLeftSideConsumerPwh())
            {
                // Single left-side consumer without a single right-side one: a tee at row 8 links
                // strand 2 straight to the left edge, so the later wiring leaves strangLinksRingIf
                // out.
                tStrasseSt1Links = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posBottom, linksRingEtage, true, "tStückRausSt2Links");
                Qs.m_rc.connect(rVav2, tStrasseSt1Links, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Qs.m_rc.connect(tStrasseSt1Links, strangLinksRingIf2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
                Q_RasterObj_Angle wStrasseSt2 = Qs.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 3, true, PosY.posBottom, linksRingEtage, true, "winkelRausSt2");
                Qs.m_rc.connect(rVav2, wStrasseSt2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Qs.m_rc.connect(wStrasseSt2, strangLinksRingIf2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            Q_RasterObj_Interface strangRechtsRingIf = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, linksRingEtage + 1, false, false, "strangRechtsRingIf");
            // The root at left column 0 is connected to the left-edge row-9 interface in every
            // case.
            Q_RasterObj_Root strangRechtsRingRoot = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 0, true, PosY.posBottom, linksRingEtage + 1, true, "strangRechtsRingRoot");
            Qs.m_rc.connect(strangRechtsRingRoot, strangRechtsRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);


            //doch Abzweig (T-Stück) rein vom IndexX!

//3. Kopie angepasst (gleiche Art der Zirku; VAV negativ-Zirku: mit linken hin und rechten zurück; Inliner-Zirku??)
            Q_RasterObj_Interface strangLinksRingIf = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, linksRingEtage + 1, false, false, "strangLinksRingIf");
            
            // For strand 1 the left-side test decides: either a tee at row 9 that also feeds
            // strangRechtsRingIf, or an elbow at row 8 that ends at the right-edge interface.
            if (Qs.HasSingleLeftSideConsumerPwh())
            {
                tStrasseSt1 = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 4, true, PosY.posBottom, linksRingEtage + 1, true, "tStückRausSt1Links");
                Qs.m_rc.connect(wObenRVAV1, tStrasseSt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Qs.m_rc.connect(tStrasseSt1, strangRechtsRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
                Q_RasterObj_Angle wStrasseSt1 = Qs.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 4, true, PosY.posBottom, linksRingEtage, true, "winkelRausSt1");
                Qs.m_rc.connect(wObenRVAV1, wStrasseSt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Q_RasterObj_Interface strangRechtsRingIf2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, linksRingEtage, false, false, "strangRechtsRingIf2");
                Qs.m_rc.connect(wStrasseSt1, strangRechtsRingIf2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            // Strand 2's row-9 exit, if any, joins the right-edge interface at row 9.
            if (tStrasseSt2 != null)
            {
                Qs.m_rc.connect(tStrasseSt2, strangLinksRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else if (tStrasseSt1Links != null)
            {
                //bereits verbunden
            }
            else
            {
                // When neither single-side case applied, a root at right column 1 feeds the
                // right-edge interface instead.
                Q_RasterObj_Root strangLinksRingRoot = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, linksRingEtage + 1, true, "strangLinksRingRoot");
                Qs.m_rc.connect(strangLinksRingRoot, strangLinksRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

        }

    }
}
