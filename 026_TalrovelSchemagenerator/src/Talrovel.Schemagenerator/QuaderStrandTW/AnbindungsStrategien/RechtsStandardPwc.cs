/*
 * Builds the same chain as the left standard connection, mirrored in its arguments. The first T
 * and the angle use Angle.OBEN, and the armatures and the angle use PosX.posRight. The end
 * interface named rasterObjIfL goes to posRightMax and rasterObjIfR goes to posLeftMax. Objects
 * are created on Qs.m_rc, and each is linked with connect to one made before it. The result is A
 * to T to B, plus a branch through armatures from m_TW1, m_TW2 and m_TW3, an angle, and a T that
 * splits to both end interfaces.
 */
namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien
{
    public class RechtsStandardPwc : Abwicklung
    {
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {
            // c is passed after PosY.posBottom to the first T, the armatures and the angle. e goes
            // to the splitting T and both end interfaces, so each group gets one shared value.
            int c = 5;  // je nach strang-typ besser oder schlechter
            int e = 1;
            // The armatures use columns 2, 3 and 4, so m = 5 gives the angle and the splitting T
            // the column after them.
            int m = 5;
            Qs.HelpString = "RechtsStandardPwc";

            Q_RasterObj_Interface rasterObjIfA = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, 0, true, false);
            Q_RasterObj_Interface rasterObjIfB = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posNext, 1, true, false);

            // The T takes column 1, like A and B. The two connects that follow route the run A to
            // T to B.
            Q_RasterObj_T RasterObjTr = Qs.m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posBottom, c, true);

            Qs.m_rc.connect(rasterObjIfA, RasterObjTr, ImageSubType.TW_Rohr, Medium.TWK, 0);
            Qs.m_rc.connect(RasterObjTr, rasterObjIfB, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // Only the column number differs between the three armatures. Each connect links one
            // to the next in the order m_TW1, m_TW2, m_TW3, starting from the T.
            Q_RasterObj_Armature rasterObjArm1 = Qs.m_rc.setRaster_Armature(Qs.m_propDataTW.m_TW1, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 2, true, PosY.posBottom, c, true);
            Qs.m_rc.connect(RasterObjTr, rasterObjArm1, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Armature rasterObjArm2 = Qs.m_rc.setRaster_Armature(Qs.m_propDataTW.m_TW2, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 3, true, PosY.posBottom, c, true);
            Qs.m_rc.connect(rasterObjArm1, rasterObjArm2, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Armature rasterObjArm3 = Qs.m_rc.setRaster_Armature(Qs.m_propDataTW.m_TW3, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 4, true, PosY.posBottom, c, true);
            Qs.m_rc.connect(rasterObjArm2, rasterObjArm3, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Angle rasterAngleEtage = Qs.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, m, true, PosY.posBottom, c, true, "winkelEtage");
            Qs.m_rc.connect(rasterObjArm3, rasterAngleEtage, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // The splitting T takes row e = 1 in column m, fed from the angle at row c = 5.
            Q_RasterObj_T rasterObjTrverteiler = Qs.m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, PosX.posRight, m, true, PosY.posBottom, e, true);
            Qs.m_rc.connect(rasterAngleEtage, rasterObjTrverteiler, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Interface rasterObjIfL = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, e, false, false);
            Qs.m_rc.connect(rasterObjTrverteiler, rasterObjIfL, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Interface rasterObjIfR = Qs.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, e, false, false);
            Qs.m_rc.connect(rasterObjTrverteiler, rasterObjIfR, ImageSubType.TW_Rohr, Medium.TWK, 0);
        }
    }
}
