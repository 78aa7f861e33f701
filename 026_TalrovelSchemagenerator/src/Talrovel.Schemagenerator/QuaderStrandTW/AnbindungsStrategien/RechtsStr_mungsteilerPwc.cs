/*
 * Builds the mirrored form of the left flow-splitter connection: the splitters and the first root
 * use Angle.OBEN, and the sub-runs sit at PosX.posRight columns 3 and 4. Two flow-splitter T's in
 * column 1 lie between interface A and interface B. The upper one ends in a TW_SpuelVentil end
 * piece for the last strand (Qs.IsLetzterStrangPwc()); otherwise it links to B. Each splitter
 * feeds an end armature from m_VAVTW. The first sub-run branches on the single-consumer checks and
 * records which T it made. The second sub-run and the ring section read those locals, so the three
 * steps must stay in this order.
 */
namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien
{
    public class RechtsStrömungsteilerPwc : Abwicklung
    {
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {
            // With c = 5, the lower splitter sits at row 4 (c - 1), the upper splitter at row 5
            // and the end piece at row 11 (c + 6). With e = 1, the sub-run parts get row 0 (e - 1)
            // or row 1.
            int c = 5;
            int e = 1;

            Qs.HelpString = "RechtsStrömungsteilerPwc";
            Q_RasterObj_Interface rasterObjIf_A = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, 0, true, false, "strangUnten");
            Q_RasterObj_Interface rasterObjIf_B = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posNext, 1, true, false, "strangOben");

            // STRÖMUNGSTEILER 
            Q_RasterObj_T rasterObjTrvST1 = Qs.m_rc.setRaster_T(ImageSubType.TW_ZwangsAbzweig_dyn, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posBottom, c - 1, true, "strömungsTeilerUntenSt1");
            Qs.m_rc.connect(rasterObjIf_A, rasterObjTrvST1, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_T rasterObjTrvST2 = Qs.m_rc.setRaster_T(ImageSubType.TW_ZwangsAbzweig_dyn2, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posBottom, c, true, "strömungsTeilerObenSt2");
            Qs.m_rc.connect(rasterObjTrvST1, rasterObjTrvST2, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_ArmatureEnd rasterArmatureEnd;
            // JE NACHDEM OB EIN-, ODER MEHRSTRÄNGIG ANBINDEN...
            if (Qs.IsLetzterStrangPwc())
            {
                // Spülventil 
                rasterArmatureEnd = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TW_SpuelVentil, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, c + 6, true, "endStück");
                Qs.m_rc.connect(rasterObjTrvST2, rasterArmatureEnd, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else
            {
                Qs.m_rc.connect(rasterObjTrvST2, rasterObjIf_B, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }

            // armatur nach 1. strömungsteiler
            Q_RasterObj_ArmatureEnd rasterObjArm1 = Qs.m_rc.setRaster_ArmatureEnd(Qs.m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posBottom, c - 1, true, "armaturSt1End");
            Qs.m_rc.connect(rasterObjTrvST1, rasterObjArm1, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // Root at column 3, row c - 1 = 4, the same value as the lower splitter; the first
            // sub-run leaves from it.
            Q_RasterObj_Root rasterObjTrvVL = Qs.m_rc.setRaster_Root(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 3, true, PosY.posBottom, c - 1, true, "winkelObenRootSt1");

            // Created before the branch because both the left-T case and the fallback angle case
            // link into it. In the right-T case it stays unlinked.
            Q_RasterObj_Interface rasterObjIfByPassLinkHL = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, e, false, false);

            Q_RasterObj_T rasterObjTrvUnten1Rechts = null;
            Q_RasterObj_T rasterObjTrvUnten1Links = null;
            // t-stück oder bogen oder rohr mit if oder direct verb ???
            if (Qs.HasSingleRightSideConsumerPwc())
            {
                rasterObjTrvUnten1Rechts = Qs.m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 3, true, PosY.posBottom, e - 1, true, "tStückUntenSt1Rechts");
                Qs.m_rc.connect(rasterObjTrvVL, rasterObjTrvUnten1Rechts, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else if (Qs.HasSingleLeftSideConsumerPwc())
            {
                // The left T sits at row e = 1 and links straight on to the posLeftMax interface
                // made above.
                rasterObjTrvUnten1Links = Qs.m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 3, true, PosY.posBottom, e, true, "tStückUntenSt1Links");
                Qs.m_rc.connect(rasterObjTrvVL, rasterObjTrvUnten1Links, ImageSubType.TW_Rohr, Medium.TWK, 0);

                Qs.m_rc.connect(rasterObjTrvUnten1Links, rasterObjIfByPassLinkHL, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else
            {
                // With no single consumer, an angle at row e replaces the T and both T locals stay
                // null.
                Q_RasterObj_Angle rasterObjA01 = Qs.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posBottom, e, true, "winkelUntenSt1");
                Qs.m_rc.connect(rasterObjTrvVL, rasterObjA01, ImageSubType.TW_Rohr, Medium.TWK, 0);

                Qs.m_rc.connect(rasterObjA01, rasterObjIfByPassLinkHL, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }

            // armatur nach 2. strömungsteiler
            Q_RasterObj_ArmatureEnd rasterObjArm2 = Qs.m_rc.setRaster_ArmatureEnd(Qs.m_propDataTW.m_VAVTW, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posBottom, c, true, "armaturSt2End");
            Qs.m_rc.connect(rasterObjTrvST2, rasterObjArm2, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Root rasterObjTrvVO = Qs.m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.RECHTS, PosX.posRight, 3, true, PosY.posBottom, c, true, "rootSt2");

            Q_RasterObj_Angle rasterObjTrvOben1Links = Qs.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posBottom, c, true, "winkelObenSt2");
            Qs.m_rc.connect(rasterObjTrvVO, rasterObjTrvOben1Links, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // t-stück ringleitung oder bogen oder direct
            Q_RasterObj_Interface rasterObjIfByPassRechtsHL = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, e-1, false, false, "strangRechtsRingIf");

            Q_RasterObj_T rasterObjTrvUnten2Links = null;
            // The second sub-run follows the first one's result instead of asking the consumer
            // checks again. It places a T at column 4, row 0 only when the left T was made.
            if (rasterObjTrvUnten1Links != null)
            {
                rasterObjTrvUnten2Links = Qs.m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 4, true, PosY.posBottom, e - 1, true, "tStückUntenSt2");
                Qs.m_rc.connect(rasterObjTrvOben1Links, rasterObjTrvUnten2Links, ImageSubType.TW_Rohr, Medium.TWK, 0);

                Qs.m_rc.connect(rasterObjTrvUnten2Links, rasterObjIfByPassRechtsHL, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else
            {
                // Otherwise, an angle at row e links to this interface at posRightMax, and a
                // separate root at column 0, row 0 feeds the ring interface.
                Q_RasterObj_Interface rasterObjIf1 = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, e, false, false, "StrangRechts");
                Q_RasterObj_Root rasterObjRingL1HL = Qs.m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.RECHTS, PosX.posLeft, 0, true, PosY.posBottom, e - 1, true, "strangRechtsRingRoot");

                Q_RasterObj_Angle rasterObjA02 = Qs.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 4, true, PosY.posBottom, e, true, "winkelUntenSt2");
                Qs.m_rc.connect(rasterObjTrvOben1Links, rasterObjA02, ImageSubType.TW_Rohr, Medium.TWK, 0);

                Qs.m_rc.connect(rasterObjA02, rasterObjIf1, ImageSubType.TW_Rohr, Medium.TWK, 0);
                Qs.m_rc.connect(rasterObjRingL1HL, rasterObjIfByPassRechtsHL, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }


            // RINGLEITUNGEN...
            // von strömungsteiler 1 aus:
            Q_RasterObj_Interface rasterObjIfByPassLinkVL = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, e-1, false, false, "strangLinksRingIf");
            if (rasterObjTrvUnten1Rechts != null)
            {
                Qs.m_rc.connect(rasterObjTrvUnten1Rechts, rasterObjIfByPassLinkVL, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else if (rasterObjTrvUnten1Links != null)
            {
                // wenn t-stück nach links...
                // ringend bleibt offen
                // keine endung nötig
            }
            else
            {
                Q_RasterObj_Root rasterObjRingL1VL = Qs.m_rc.setRaster_Root(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, e - 1, true, "strangLinksRingRoot");
                Qs.m_rc.connect(rasterObjRingL1VL, rasterObjIfByPassLinkVL, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            // ende
        }

    }
}
