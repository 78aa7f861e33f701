
/*
 * Lays out a strand box's vertical pipe runs. Each Abwicklung subclass overrides AssembleMedium,
 * places and wires objects on Qs.m_rc, and writes its own class name into Qs.HelpString.
 * StandardPwhc only places the upper and lower TWZ interfaces in protected fields. The two inliner
 * variants re-place those fields in the center column, then join them or end the strand.
 * RechtsFlatConnectedPwhc builds TWW and TWZ runs with fittings from Qs.m_propDataTW and picks its
 * outlets by which side has a single consumer.
 */
namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien
{
    public abstract class Abwicklung
    {
        public abstract void AssembleMedium(Quader_Strand_TW_Ex Qs);
    }

    public class StandardPwhc : Abwicklung
    {
        /// <summary>
        /// These are set by AssembleMedium overrides and read by the inliner subclasses.
        /// RechtsFlatConnectedPwhc works with locals and leaves them untouched.
        /// </summary>
        protected Q_RasterObj_Interface StrangOben;
        protected Q_RasterObj_Interface StrangUnten;

        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {
            Qs.HelpString = "StandardPwhc";

            // The lower interface sits on row 0 at posBottom and the upper one on row 1 at
            // posNext, both in column 1 at posLeft. The base layout leaves them unconnected.
            StrangUnten = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0, description: "strangUnten");
            StrangOben = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1, description: "strangOben");
        }

        /// <summary>
        /// This is the reference row for the inliner end fittings: row 7 - 2 = 5 in
        /// InlinerStandardPwhc and 7 + 3 = 10 in InlinerStrömungsteilerPwhc.
        /// </summary>
        protected int PwhAbgangObenY = 7;
    }

    public class RechtsFlatConnectedPwhc : StandardPwhc
    {
        /// <summary>
        /// Medium and pipe type for strangLinksRingIf, chosen anew on each AssembleMedium call.
        /// </summary>
        private Medium _varMediumRingOben;
        private ImageSubType _varRohrRingOben;

        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {
            // Both values serve as row heights. TWW fittings sit on row maxX - 1 = 6, TWZ fittings
            // on row maxX = 7, and the ring outlets on rows maxY = 8 and maxY + 1 = 9.
            int maxX = 7;
            int maxY = 8;

            // The upper ring interface carries TWZ only when TWW is on the right and not on the
            // left; every other combination uses TWW.
            if (!Qs.m_bTWWLeft && Qs.m_bTWWRight)
            {
                _varMediumRingOben = Medium.TWZ;
                _varRohrRingOben = ImageSubType.TWZ_Rohr;
            }
            else
            {
                _varMediumRingOben = Medium.TWW;
                _varRohrRingOben = ImageSubType.TWW_Rohr;
            }

            Qs.HelpString = "RechtsFlatConnectedPwhc";

Q_RasterObj_Interface strangRechtsUnten = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posBottom, 0);
Q_RasterObj_Interface strangRechtsOben = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.UNTEN, PosX.posRight, 0, true, PosY.posNext, 1);
Q_RasterObj_Interface strangLinksUnten = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, 0);
Q_RasterObj_Interface strangLinksOben = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posNext, 1);

            // With no PWH consumers both risers simply pass straight through, and none of the
            // fittings or ring interfaces below are created.
            if (!Qs.HasAnyConsumersPwh)
            {
                Qs.m_rc.connect(strangLinksUnten, strangLinksOben, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                Qs.m_rc.connect(strangRechtsUnten, strangRechtsOben, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                return;
            }

// A tee on row 6 splits the TWW riser so it continues upward. Its branch feeds the chain m_TWW1,
// m_TWW2, m_TWW3 in columns 2 to 4. The TWZ riser gets the same treatment on row 7, with m_TWZ2 in
// column 3.
Q_RasterObj_T stromTeilerUnten1 = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.OBEN, PosX.posRight, 0, true, PosY.posBottom, maxX - 1, description: "strömungsTeilerUntenSt1");
            Qs.m_rc.connect(strangRechtsUnten, stromTeilerUnten1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            Qs.m_rc.connect(stromTeilerUnten1, strangRechtsOben, ImageSubType.TWW_Rohr, Medium.TWW, 0);

Q_RasterObj_T stromTeilerOben1 = Qs.m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 1, true, PosY.posBottom, maxX, description: "strömungsTeilerObenSt2");
            Qs.m_rc.connect(strangLinksUnten, stromTeilerOben1, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            Qs.m_rc.connect(stromTeilerOben1, strangLinksOben, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

Q_RasterObj_Armature armaturUnten1 = Qs.m_rc.setRaster_Armature(Qs.m_propDataTW.m_TWW1, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 2, true, PosY.posBottom, maxX - 1, description: "armaturSt1");
            Qs.m_rc.connect(stromTeilerUnten1, armaturUnten1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
Q_RasterObj_Armature armaturUnten2 = Qs.m_rc.setRaster_Armature(Qs.m_propDataTW.m_TWW2, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posBottom, maxX - 1, description: "armaturSt2");
            Qs.m_rc.connect(armaturUnten1, armaturUnten2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
Q_RasterObj_ArmatureEnd armaturEnd1 = Qs.m_rc.setRaster_ArmatureEnd(Qs.m_propDataTW.m_TWW3, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 4, true, PosY.posBottom, maxX - 1, description: "armaturSt3End");
            Qs.m_rc.connect(armaturUnten2, armaturEnd1, ImageSubType.TWW_Rohr, Medium.TWW, 0);

Q_RasterObj_Root winkelUnten1 = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 5, true, PosY.posBottom, maxX - 1, description: "winkelObenSt1");

Q_RasterObj_ArmatureEnd armaturEnd2 = Qs.m_rc.setRaster_ArmatureEnd(Qs.m_propDataTW.m_TWZ2, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 3, true, PosY.posBottom, maxX, description: "armaturSt2End");
            Qs.m_rc.connect(stromTeilerOben1, armaturEnd2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
Q_RasterObj_Root winkelRauf = Qs.m_rc.setRaster_Root(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 4, true, PosY.posBottom, maxX, description: "winkelObenRootSt2");

Q_RasterObj_Interface strangLinksRingIf2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, maxY, false, false, "strangLinksRingIf2");

            Q_RasterObj_T tStückRechtsOben = null;
            // The TWZ outlet after winkelRauf depends on the consumer side. A single right-side
            // consumer gets a T on row 9, wired onward at the end of the method. A single
            // left-side consumer gets a T on row 8 that continues to strangLinksRingIf2; otherwise
            // an elbow on row 8 does this. The right-side case is tested first, so it wins if both
            // checks are true.
            if (Qs.HasSingleRightSideConsumerPwhC())
            {
                tStückRechtsOben = Qs.m_rc.setRaster_T(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posBottom, maxY + 1, description: "tStückRausSt2Rechts");
                Qs.m_rc.connect(winkelRauf, tStückRechtsOben, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else if (Qs.HasSingleLeftSideConsumerPwhC())
            {
				Q_RasterObj_T tStückLinksUnten = Qs.m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 4, true, PosY.posBottom, maxY, description: "tStückRausSt2Links");
                Qs.m_rc.connect(winkelRauf, tStückLinksUnten, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                Qs.m_rc.connect(tStückLinksUnten, strangLinksRingIf2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else
            {
				Q_RasterObj_Angle winkelRausSt2 = Qs.m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posBottom, maxY, description: "winkelRausSt2");
                Qs.m_rc.connect(winkelRauf, winkelRausSt2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                Qs.m_rc.connect(winkelRausSt2, strangLinksRingIf2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }

            // This TWW ring interface at the far left on row 9 is fed from a root in column 0, not
            // from the fittings chain.
            Q_RasterObj_Interface strangRechtsRingIf = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posLeftMax, 0, true, PosY.posBottom, maxY + 1, false, false, "strangRechtsRingIf");
            Q_RasterObj_Root strangRechtsRingRoot = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 0, true, PosY.posBottom, maxY + 1, description: "strangRechtsRingRoot");
            Qs.m_rc.connect(strangRechtsRingRoot, strangRechtsRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);

            Q_RasterObj_Interface strangLinksRingIf = Qs.m_rc.setRaster_Interface(_varRohrRingOben, _varMediumRingOben, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, maxY + 1, false, false, "strangLinksRingIf");

            Q_RasterObj_T tStückRechtsUnten = null;

            // For a single left-side consumer the TWW outlet from winkelUnten1 is a T on row 9
            // joined to strangRechtsRingIf. Otherwise an elbow on row 8 leads to a separate
            // interface at the far right.
            if (Qs.HasSingleLeftSideConsumerPwhC())
            {
                tStückRechtsUnten = Qs.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 5, true, PosY.posBottom, maxY + 1, description: "tStückRausSt1Links");
                Qs.m_rc.connect(winkelUnten1, tStückRechtsUnten, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                Qs.m_rc.connect(tStückRechtsUnten, strangRechtsRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
            else
            {
Q_RasterObj_Angle winkelRausSt1 = Qs.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS, PosX.posRight, 5, true, PosY.posBottom, maxY, description: "winkelRausSt1");
                Qs.m_rc.connect(winkelUnten1, winkelRausSt1, ImageSubType.TWW_Rohr, Medium.TWW, 0);
Q_RasterObj_Interface strangRechtsRingIf2 = Qs.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posBottom, maxY, false, false, "strangRechtsRingIf2");
                Qs.m_rc.connect(winkelRausSt1, strangRechtsRingIf2, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            // strangLinksRingIf is fed from the right-side TWZ T when that exists. When only the
            // left-side TWW T exists, nothing is connected here; otherwise a TWW root in column 1
            // on row 9 feeds it.
            if (tStückRechtsOben != null)
                Qs.m_rc.connect(tStückRechtsOben, strangLinksRingIf, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            else if (tStückRechtsUnten != null)
            { }
            else
            {
                Q_RasterObj_Root strangLinksRingRoot = Qs.m_rc.setRaster_Root(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, maxY + 1, description: "strangLinksRingRoot");
                Qs.m_rc.connect(strangLinksRingRoot, strangLinksRingIf, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }
        }
    }

    public class InlinerStandardPwhc : StandardPwhc
    {
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {
            Qs.HelpString = "InlinerStandardPwhc";

            // These are the same rows as in StandardPwhc, but in the center column at index 0.
            StrangUnten = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, description: "strangUnten");
            StrangOben = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, description: "strangOben");

            // The last PWH strand ends in an end fitting on row 5 fed from the lower interface, so
            // the upper interface stays unconnected. Every other strand runs straight through.
            if (Qs.IsLetzterStrangPwh())
            {
				Q_RasterObj_ArmatureEnd endeStrang = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_ZirkInlinerEndeDG, Medium.TWZ, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posBottom, PwhAbgangObenY - 2, description: "zirkEnd");
                Qs.m_rc.connect(StrangUnten, endeStrang, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else
            {
                Qs.m_rc.connect(StrangUnten, StrangOben, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }
    }

    public class InlinerStrömungsteilerPwhc : StandardPwhc
    {
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {
            Qs.HelpString = "InlinerStrömungsteilerPwhc";

            StrangUnten = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, 0, description: "strangUnten");
            StrangOben = Qs.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posNext, 1, description: "strangOben");

            if (Qs.IsLetzterStrangPwh())
            {
				// This uses the same ending logic as InlinerStandardPwhc, but the end fitting is
				// placed on row 10 instead of 5.
				Q_RasterObj_ArmatureEnd endeStrang = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_ZirkInlinerEndeDG, Medium.TWZ, 0, Angle.OBEN, PosX.posCenter, 0, true, PosY.posBottom, PwhAbgangObenY + 3, description: "zirkEnd");
                Qs.m_rc.connect(StrangUnten, endeStrang, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else
            {
                Qs.m_rc.connect(StrangUnten, StrangOben, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }
    }
}
