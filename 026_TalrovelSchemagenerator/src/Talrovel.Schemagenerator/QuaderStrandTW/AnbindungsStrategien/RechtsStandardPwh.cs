/*
 * Builds the right-hand counterpart of the left standard layout on Qs.m_rc. The riser runs from
 * the bottom interface through a tee to the next row's interface. The tee's branch runs through
 * three armatures from Qs.m_propDataTW, then an elbow, then a second tee ending in interfaces at
 * both raster edges. Objects are placed by setRaster_* and then wired with connect in creation
 * order, so Qs.m_rc must already exist.
 */
using Talrovel.Schemagenerator;

namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien
{
    public class RechtsStandardPwh : Abwicklung
    {
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {

            // Row offset of the tee, the armature chain and the elbow; the inliner armature sits
            // one row lower, at 5.
            int bannStratTwwZ = 6; /* Bann Zeit strategie der Betriebs wasser Schema erstellung */
            // Row 8 holds the closing tee and its two edge interfaces.
            int bannStratTwwRing = 8;

            Qs.HelpString = "RechtsStandardPwh";

            //Medium und Raster
            Q_RasterObj_Interface if1 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posBottom, 0, true, false);
            Q_RasterObj_Interface if2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posNext, 1, true, false);

            // Unlike the left layout, the tee is oriented Angle.OBEN and the branch uses
            // PosX.posRight columns.
            Q_RasterObj_T tStrInFeedt1 = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, bannStratTwwZ, true); //tStrInFeedt1
            // For an inliner last strand an end armature at row 5 sits between if1 and the tee;
            // otherwise if1 connects straight to the tee.
            if (Qs.IsIsLetzterStrangPwhInliner())
            {
                Q_RasterObj_Armature roArmZ = Qs.m_rc.setRaster_Armature(ImageSubType.TWW_ZirkInlinerEndeDG, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, bannStratTwwZ-1, true);
                Qs.m_rc.connect(if1, roArmZ, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Qs.m_rc.connect(roArmZ, tStrInFeedt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
                Qs.m_rc.connect(if1, tStrInFeedt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            Qs.m_rc.connect(tStrInFeedt1, if2, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            //PwhBetriebswasser
            Q_RasterObj_Armature Vav1 = Qs.m_rc.setRaster_Armature(Qs.m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 2, true, PosY.posBottom, bannStratTwwZ, true);
            Qs.m_rc.connect(tStrInFeedt1, Vav1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Armature Vav2 = Qs.m_rc.setRaster_Armature(Qs.m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 3, true, PosY.posBottom, bannStratTwwZ, true);
            Qs.m_rc.connect(Vav1, Vav2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            Q_RasterObj_Armature Vav3 = Qs.m_rc.setRaster_Armature(Qs.m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 4, true, PosY.posBottom, bannStratTwwZ, true);
            Qs.m_rc.connect(Vav2, Vav3, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            //2te Kupie, um einen Ring um die Räume zu machen
            Q_RasterObj_Angle winkelEtage = Qs.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 5, true, PosY.posBottom, bannStratTwwZ, true, "winkelEtage");
            Qs.m_rc.connect(Vav3, winkelEtage, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            Q_RasterObj_T FinishR = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 5, true, PosY.posBottom, bannStratTwwRing, true);
            Qs.m_rc.connect(winkelEtage, FinishR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            // Here FinishR_IF is placed at PosX.posRightMax and FinishL at PosX.posLeftMax, the
            // reverse of the left layout.
            Q_RasterObj_Interface FinishR_IF = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, bannStratTwwRing, false, false);
            Qs.m_rc.connect(FinishR, FinishR_IF, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            Q_RasterObj_Interface FinishL = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, bannStratTwwRing, false, false);
            Qs.m_rc.connect(FinishR, FinishL, ImageSubType.TWW_Rohr, Medium.TWW, 0);
        }

    }
}
