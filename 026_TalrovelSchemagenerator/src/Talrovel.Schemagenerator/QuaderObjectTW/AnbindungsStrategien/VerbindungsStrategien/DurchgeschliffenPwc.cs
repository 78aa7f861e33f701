/*
 * Wires one consumer's PWC connection into the box's distribution line by placing fittings on
 * Qo.m_rc and joining them with TW_Rohr pipes in Medium.TWK. Verbindeverbraucher picks a layout
 * from the loop flag, the box location and the last-consumer checks. The layout is a stub branch
 * off a T, a loop-through that detours to the right, or one that detours to the left. The
 * loop-through layouts either return to randRechts or, for the last consumer in the ring, hand off
 * to the ring-end helpers. Every position is taken from Qo.VerbraucherPwcAnschluss, so Qo.Assemble
 * must have filled it before any of this runs.
 */
using static Talrovel.Schemagenerator.SymbolData;

namespace Talrovel.Schemagenerator.QuaderObjectTW.AnbindungsStrategien.VerbindungsStrategien
{
    public class DurchgeschliffenPwc : VerbindungsStrategie
    {
        public DurchgeschliffenPwc(Quader_Object_TW_Ex qo):base(qo)
        {
        }

        /// <summary>
        /// The order of checks decides the layout. Without m_bTW_Loop a stub is always used. With
        /// it, a box at ObjectLocation.Right always loops through to the right. Otherwise the last
        /// PWC consumer that is not also last in the ring gets a stub, and every other case loops
        /// through to the left. höheVerteilung is the distribution row and höheVerbraucher the
        /// consumer row.
        /// </summary>
        public void Verbindeverbraucher(Q_RasterObj_Consumer verbraucher, Q_RasterObj_Interface randLinks, Q_RasterObj_Interface randRechts, Q_RasterObj_Interface randRingLinks, Q_RasterObj_Interface randRingRechts, int höheVerteilung, int höheVerbraucher)
        {
            if (!Qo.m_propDataTW.m_bTW_Loop)
            {
                VerbindeverbraucherStichPwc(verbraucher, randLinks, randRechts, höheVerteilung);
            }
            else if (Qo.m_location == ObjectLocation.Right)
            {
                DurchschleifenRechts(verbraucher, randLinks, randRechts, randRingLinks, höheVerteilung, höheVerbraucher);
            }
            else if (IsLastConsumerPwc() && !IsLastConsumerInRingPwc())
            {
                VerbindeverbraucherStichPwc(verbraucher, randLinks, randRechts, höheVerteilung);
            }
            else
            {
                DurchschleifenLinks(verbraucher, randLinks, randRechts, randRingLinks, höheVerteilung, höheVerbraucher);
            }

            // In a ring, every consumer except the last carries the ring line straight across the
            // box. For the last consumer no straight link is drawn, and the ring can only end
            // where a loop-through path calls ErstelleRingLinksPwc or ErstelleRingRechtsPwc.
            if (Qo.IsRingleitungPwc() && !IsLastConsumerPwc())
            {
                Qo.m_rc.connect(randRingLinks, randRingRechts, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
        }

        /// <summary>
        /// A single T at the PWC column on the distribution row splits the line, so
        /// randLinks→T→randRechts stays one straight run and the consumer hangs off the branch. The
        /// half before the T is tagged with m_sectionData2 and the half after it with
        /// m_sectionData1.
        /// </summary>
        private void VerbindeverbraucherStichPwc(Q_RasterObj_Consumer verbraucher, Q_RasterObj_Interface randLinks, Q_RasterObj_Interface randRechts, int höheVerteilung)
        {
			Q_RasterObj_T tstückVerbraucher = Qo.m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.LINKS, Qo.VerbraucherPwcAnschluss.m_PosX, Qo.VerbraucherPwcAnschluss.m_PosXIndex, true, PosY.posBottom, höheVerteilung, false, "tstückZumVerbraucherPwc");
            Qo.m_rc.connectWithSection(randLinks, tstückVerbraucher, ImageSubType.TW_Rohr, Medium.TWK, 0, Qo.m_sectionData2);
            Qo.m_rc.connectWithSection(tstückVerbraucher, randRechts, ImageSubType.TW_Rohr, Medium.TWK, 0, Qo.m_sectionData1);
            Qo.m_rc.connect(tstückVerbraucher, verbraucher, ImageSubType.TW_Rohr, Medium.TWK, 0);
        }

        /// <summary>
        /// Ends the ring on the left. A downward elbow on row höheVerteilung - 1 in the PWC column
        /// takes the ring edge, and an m_TeeTW end fitting on row höheVerbraucher - 1 in the same
        /// column terminates it. Example: höheVerteilung 6 and höheVerbraucher 3 place the elbow on
        /// row 5 and the end fitting on row 2.
        /// </summary>
        private void ErstelleRingLinksPwc(Q_RasterObj_Interface randRingLinks, int höheVerteilung, int höheVerbraucher)
        {
			Q_RasterObj_Armature winkelNachUntenPwcRing1 = Qo.m_rc.setRaster_Armature(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, Qo.VerbraucherPwcAnschluss.m_PosX, Qo.VerbraucherPwcAnschluss.m_PosXIndex, true, PosY.posBottom, höheVerteilung - 1, false, "winkelRing1");
            Qo.m_rc.connect(randRingLinks, winkelNachUntenPwcRing1, ImageSubType.TW_Rohr, Medium.TWK, 0);

			Q_RasterObj_ArmatureEnd abzweigstück = Qo.m_rc.setRaster_ArmatureEnd(Qo.m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, Qo.VerbraucherPwcAnschluss.m_PosX, Qo.VerbraucherPwcAnschluss.m_PosXIndex, true, PosY.posBottom, höheVerbraucher - 1, false, "abzweigStück");
            Qo.m_rc.connect(winkelNachUntenPwcRing1, abzweigstück, ImageSubType.TW_Rohr, Medium.TWK, 0);
        }

        /// <summary>
        /// Uses the same two rows as the left variant, but both elbows sit one column right of the
        /// connection (posRight, PosXIndex + 1). A second, upward elbow turns the run back toward
        /// the end fitting in the connection's own column.
        /// </summary>
        private void ErstelleRingRechtsPwc(Q_RasterObj_Interface randRingRechts, int höheVerteilung, int höheVerbraucher)
        {
			Q_RasterObj_Armature winkelNachUntenPwcRing1 = Qo.m_rc.setRaster_Armature(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, Qo.VerbraucherPwcAnschluss.m_PosXIndex + 1, true, PosY.posBottom, höheVerteilung - 1, false, "winkelRing1");
            Qo.m_rc.connect(randRingRechts, winkelNachUntenPwcRing1, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_Armature winkelHochRing2 = Qo.m_rc.setRaster_Armature(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, Qo.VerbraucherPwcAnschluss.m_PosXIndex + 1, true, PosY.posBottom, höheVerbraucher - 1, false, "winkelRing2");
            Qo.m_rc.connect(winkelNachUntenPwcRing1, winkelHochRing2, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Q_RasterObj_ArmatureEnd abzweigstück = Qo.m_rc.setRaster_ArmatureEnd(Qo.m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, Qo.VerbraucherPwcAnschluss.m_PosX, Qo.VerbraucherPwcAnschluss.m_PosXIndex, true, PosY.posBottom, höheVerbraucher - 1, false, "abzweigStück");
            Qo.m_rc.connect(winkelHochRing2, abzweigstück, ImageSubType.TW_Rohr, Medium.TWK, 0);
        }

        /// <summary>
        /// The line leaves randLinks through an elbow in the PWC column on the distribution row and
        /// runs to the tee on row höheVerbraucher - 1 that feeds the consumer. Unless the ring ends
        /// here, two elbows one column to the right (PosXIndex + 1) bring it back to the
        /// distribution row and on to randRechts. Only the inbound pipe carries section data.
        /// </summary>
        private void DurchschleifenRechts(Q_RasterObj_Consumer verbraucher, Q_RasterObj_Interface randLinks, Q_RasterObj_Interface randRechts, Q_RasterObj_Interface randRingRechts, int höheVerteilung, int höheVerbraucher)
        {
			Q_RasterObj_Angle winkelRecht = Qo.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, Qo.VerbraucherPwcAnschluss.m_PosX, Qo.VerbraucherPwcAnschluss.m_PosXIndex, true, PosY.posBottom, höheVerteilung, false, "winkelZumVerbraucher");
            Qo.m_rc.connectWithSection(randLinks, winkelRecht, ImageSubType.TW_Rohr, Medium.TWK, 0, Qo.m_sectionData2);

			Q_RasterObj_T durchschleiftstück = Qo.m_rc.setRaster_T(Qo.m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, Qo.VerbraucherPwcAnschluss.m_PosX, Qo.VerbraucherPwcAnschluss.m_PosXIndex, true, PosY.posBottom, höheVerbraucher - 1, false, "durchschleiftstück");
            Qo.m_rc.connect(winkelRecht, durchschleiftstück, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Qo.m_rc.connect(durchschleiftstück, verbraucher, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // For the last consumer in the ring the path is not led back to randRechts; the
            // right-hand ring end is built instead.
            if (IsLastConsumerInRingPwc())
            {
                ErstelleRingRechtsPwc(randRingRechts, höheVerteilung, höheVerbraucher);
            }
            else
            {
				Q_RasterObj_Angle winkelUnRecht1 = Qo.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, Qo.VerbraucherPwcAnschluss.m_PosXIndex + 1, true, PosY.posBottom, höheVerbraucher - 1, false, "winkelVonVerbraucher");
                Qo.m_rc.connect(durchschleiftstück, winkelUnRecht1, ImageSubType.TW_Rohr, Medium.TWK, 0);

				Q_RasterObj_Angle winkelUnRecht2 = Qo.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, Qo.VerbraucherPwcAnschluss.m_PosXIndex + 1, true, PosY.posBottom, höheVerteilung, false, "winkelRaus");
                Qo.m_rc.connect(winkelUnRecht1, winkelUnRecht2, ImageSubType.TW_Rohr, Medium.TWK, 0);

                Qo.m_rc.connect(winkelUnRecht2, randRechts, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
        }

        /// <summary>
        /// The line detours one column left of the connection (posLeft, PosXIndex - 1). Two elbows
        /// bridge from the distribution row to row höheVerbraucher - 1, and the run then enters the
        /// tee in the connection column that feeds the consumer. Unless the ring ends here, one
        /// elbow at posRight in the connection column, back on the distribution row, takes the
        /// outlet to randRechts.
        /// </summary>
        private void DurchschleifenLinks(Q_RasterObj_Consumer verbraucher, Q_RasterObj_Interface randLinks, Q_RasterObj_Interface randRechts, Q_RasterObj_Interface randRingLinks, int höheVerteilung, int höheVerbraucher)
        {
			Q_RasterObj_Angle winkelUnLinks1 = Qo.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posLeft, Qo.VerbraucherPwcAnschluss.m_PosXIndex - 1, true, PosY.posBottom, höheVerteilung, false, "winkelZumVerbraucher");
            Qo.m_rc.connectWithSection(randLinks, winkelUnLinks1, ImageSubType.TW_Rohr, Medium.TWK, 0, Qo.m_sectionData2);

			Q_RasterObj_Angle winkelUnLinks2 = Qo.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posLeft, Qo.VerbraucherPwcAnschluss.m_PosXIndex - 1, true, PosY.posBottom, höheVerbraucher - 1, false, "winkelZumDurchschleiftstück");
            Qo.m_rc.connect(winkelUnLinks1, winkelUnLinks2, ImageSubType.TW_Rohr, Medium.TWK, 0);

			Q_RasterObj_T durchschleiftstück = Qo.m_rc.setRaster_T(Qo.m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, Qo.VerbraucherPwcAnschluss.m_PosX, Qo.VerbraucherPwcAnschluss.m_PosXIndex, true, PosY.posBottom, höheVerbraucher - 1, false, "durchschleiftstück");
            Qo.m_rc.connect(winkelUnLinks2, durchschleiftstück, ImageSubType.TW_Rohr, Medium.TWK, 0);

            Qo.m_rc.connect(durchschleiftstück, verbraucher, ImageSubType.TW_Rohr, Medium.TWK, 0);

            if (IsLastConsumerInRingPwc())
            {
                ErstelleRingLinksPwc(randRingLinks, höheVerteilung, höheVerbraucher);
            }
            else
            {
				Q_RasterObj_Angle winkelRaus = Qo.m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, Qo.VerbraucherPwcAnschluss.m_PosXIndex, true, PosY.posBottom, höheVerteilung, false, "winkelRaus");
                Qo.m_rc.connect(durchschleiftstück, winkelRaus, ImageSubType.TW_Rohr, Medium.TWK, 0);
                Qo.m_rc.connect(winkelRaus, randRechts, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
        }
    }
}
