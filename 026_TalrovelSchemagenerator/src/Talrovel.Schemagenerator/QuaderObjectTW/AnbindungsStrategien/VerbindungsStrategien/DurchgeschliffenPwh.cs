/*
 * Connects a consumer to the Pwh line of a block. It uses either a tee with a short branch or a
 * loop that takes the line down through the consumer and back up. It ends the Pwh ring either at
 * the consumer's fitting or by running it straight across. Verbindeverbraucher is the only public
 * entry: it picks the variant from the loop flag, the object's side and whether this is the last
 * Pwh consumer, and the private helpers place fittings in the raster container and join them. The
 * fields hold the current medium with its pipe and elbow images, switched between TWW and TWZ by
 * the interface being drawn from.
 */
namespace Talrovel.Schemagenerator.QuaderObjectTW.AnbindungsStrategien.VerbindungsStrategien
{
    public class DurchgeschliffenPwh : VerbindungsStrategie
    {
        /// <summary>
        /// Written only through SetCurrentMedium, so the pipe and elbow images always match the
        /// medium.
        /// </summary>
        private Medium _varMedium;
        private ImageSubType _varRohr;
        private ImageSubType _varWinkel;

        public DurchgeschliffenPwh(Quader_Object_TW_Ex qo) : base(qo)
        {
        }

        private void SetCurrentMedium(Q_RasterObj_Base qb)
        {
            SetCurrentMedium(qb.Medium);
        }

        /// <summary>
        /// Accepts only TWW and TWZ; any other medium, such as the TWK of a Pwc interface, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetCurrentMedium(Medium medium)
        {
            _varMedium = medium;
            switch (medium)
            {
                case Medium.TWW:
                    _varRohr = ImageSubType.TWW_Rohr;
                    _varWinkel = ImageSubType.TWW_Winkel;
                    break;
                case Medium.TWZ:
                    _varRohr = ImageSubType.TWZ_Rohr;
                    _varWinkel = ImageSubType.TWZ_Winkel;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("medium");
            }
        }

        public void Verbindeverbraucher(Q_RasterObj_Consumer verbraucher, Q_RasterObj_Interface randLinks, Q_RasterObj_Interface randRechts,
                                        Q_RasterObj_Interface randRingLinks, Q_RasterObj_Interface randRingRechts,
                                        int höheVerteilung, int höheVerbraucher)
        {
            // Starts in TWW so the fields hold valid values even on paths that never read an
            // interface's medium.
            SetCurrentMedium(Medium.TWW);
            // Without the TWW loop every consumer gets a stub. On the Right side the last Pwh
            // consumer also gets a stub when there is no Pwh ring, because IsLastConsumerInRingPwh
            // is ring and last combined; otherwise the line loops on the right. Objects on any
            // other side loop on the left.
            if (!Qo.m_propDataTW.m_bTWW_Loop)
            {
                VerbindeverbraucherStichPwh(verbraucher, randLinks, randRechts, höheVerteilung);
            }
            else if (Qo.m_location == ObjectLocation.Right)
            {
                if (IsLastConsumerPwh() && !IsLastConsumerInRingPwh())
                {
                    VerbindeverbraucherStichPwh(verbraucher, randLinks, randRechts, höheVerteilung);
                }
                else
                {
                    DurchschleifenRechts(verbraucher, randLinks, randRechts, randRingLinks,
                        höheVerteilung, höheVerbraucher);
                }
            }
            else
            {
                DurchschleifenLinks(verbraucher, randLinks, randRechts, randRingLinks,
                    höheVerteilung, höheVerbraucher);
            }

            // Any consumer but the last lets the ring pass straight through in the medium of the
            // left ring interface. The last consumer's block gets no straight ring run here; on
            // the loop paths its ring is ended at the consumer's fitting instead.
            if (Qo.IsRingleitungPwh() && !IsLastConsumerPwh())
            {
                SetCurrentMedium(randRingLinks);
                Qo.m_rc.connect(randRingLinks, randRingRechts, _varRohr, _varMedium, 0);
            }
        }

        /// <summary>
        /// The stub puts a TWW tee on the distribution row in the consumer's column. The feed from
        /// the left edge carries m_sectionData2, the branch to the consumer carries m_sectionData1,
        /// and the run on to the right edge carries none.
        /// </summary>
        private void VerbindeverbraucherStichPwh(Q_RasterObj_Consumer verbraucher, Q_RasterObj_Interface randLinks, Q_RasterObj_Interface randRechts, int höheVerteilung)
        {
            Q_RasterObj_T tEintritt;
            tEintritt = Qo.m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.RECHTS,
                Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                true, PosY.posBottom, höheVerteilung, false, "tstückZumVerbraucherPwh");

            Qo.m_rc.connectWithSection(randLinks, tEintritt, ImageSubType.TWW_Rohr, Medium.TWW,
                0, Qo.m_sectionData2);
            Qo.m_rc.connectWithSection(tEintritt, verbraucher, ImageSubType.TWW_Rohr, Medium.TWW,
                                       0, Qo.m_sectionData1);
            Qo.m_rc.connect(tEintritt, randRechts, ImageSubType.TWW_Rohr, Medium.TWW,
                0);
        }

        /// <summary>
        /// Drops the ring from its row (distribution + 1) to consumer row + 1 in the posLeft, index
        /// + 1 column, then turns it into an end fitting in the consumer's column. Example:
        /// distribution 8 and consumer depth 4 put the elbows at rows 9 and 5 and the fitting at
        /// row 5. Always drawn in TWW.
        /// </summary>
        private void ErstelleRingLinksPwh(Q_RasterObj_Interface randRingLinks, int höheVerteilung, int höheVerbraucher)
        {
            Q_RasterObj_Armature tRingrohrWinkel1 = Qo.m_rc.setRaster_Armature(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS,
                PosX.posLeft, Qo.VerbraucherPwhAnschluss.m_PosXIndex + 1,
                true, PosY.posBottom, höheVerteilung + 1, false, "winkelRing1");
            Qo.m_rc.connect(randRingLinks, tRingrohrWinkel1, ImageSubType.TWW_Rohr, Medium.TWW,
                            0);

            Q_RasterObj_Armature tRingrohrWinkel2 = Qo.m_rc.setRaster_Armature(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN,
                PosX.posLeft, Qo.VerbraucherPwhAnschluss.m_PosXIndex + 1,
                true, PosY.posBottom, höheVerbraucher + 1, false, "winkelRing2");
            Qo.m_rc.connect(tRingrohrWinkel1, tRingrohrWinkel2, ImageSubType.TWW_Rohr, Medium.TWW,
                            0);

            Q_RasterObj_ArmatureEnd tAbzweigRechts = Qo.m_rc.setRaster_ArmatureEnd(GetTeeImageSubType(), Medium.TWW,
                0, Angle.UNTEN, Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                true, PosY.posBottom, höheVerbraucher + 1, false, "abzweigStück");
            Qo.m_rc.connect(tRingrohrWinkel2, tAbzweigRechts, ImageSubType.TWW_Rohr, Medium.TWW,
                            0);
        }

        /// <summary>
        /// Right-hand variant: one elbow in the consumer's column on the ring row, then a vertical
        /// pipe down to the end fitting. It uses the ring interface's medium, so a TWZ ring stays
        /// TWZ.
        /// </summary>
        private void ErstelleRingRechtsPwh(Q_RasterObj_Interface randRingRechts, int höheVerteilung, int höheVerbraucher)
        {
            SetCurrentMedium(randRingRechts);
            Q_RasterObj_Armature tRingrohrWinkel1 = Qo.m_rc.setRaster_Armature(_varWinkel, _varMedium, 0, Angle.OBEN,
                Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                true, PosY.posBottom, höheVerteilung + 1, false, "winkelRing1");
            Qo.m_rc.connect(randRingRechts, tRingrohrWinkel1, _varRohr,
                            _varMedium, 0);

            Q_RasterObj_ArmatureEnd tAbzweigRechts = Qo.m_rc.setRaster_ArmatureEnd(GetTeeImageSubType(), _varMedium, 0, Angle.UNTEN,
                Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                true, PosY.posBottom, höheVerbraucher + 1, false, "abzweigStück");
            Qo.m_rc.connect(tRingrohrWinkel1, tAbzweigRechts, _varRohr, _varMedium, 0);
        }

        /// <summary>
        /// Loop on the right: from the left edge, with m_sectionData2, the line turns down in the
        /// posLeft, index + 1 column to consumer row + 1. It then crosses to a tee in the
        /// consumer's column that feeds the consumer. Always TWW.
        /// </summary>
        private void DurchschleifenRechts(Q_RasterObj_Consumer verbraucher, Q_RasterObj_Interface randLinks, Q_RasterObj_Interface randRechts, Q_RasterObj_Interface randRingRechts, int höheVerteilung, int höheVerbraucher)
        {
            Q_RasterObj_Angle tEintrittWinkel = Qo.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN,
                PosX.posLeft, Qo.VerbraucherPwhAnschluss.m_PosXIndex + 1,
                true, PosY.posBottom, höheVerteilung, false, "winkelNachUnten");
            Qo.m_rc.connectWithSection(randLinks, tEintrittWinkel, ImageSubType.TWW_Rohr, Medium.TWW,
                0, Qo.m_sectionData2);

            Q_RasterObj_Angle tVerbraucherWinkel = Qo.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN,
                PosX.posLeft, Qo.VerbraucherPwhAnschluss.m_PosXIndex + 1,
                true, PosY.posBottom, höheVerbraucher + 1, false, "winkelNachRechtsUnten");
            Qo.m_rc.connect(tEintrittWinkel, tVerbraucherWinkel, ImageSubType.TWW_Rohr, Medium.TWW,
                            0);

            Q_RasterObj_T tVerbraucherStueck = Qo.m_rc.setRaster_T(GetTeeImageSubType(), Medium.TWW, 0, Angle.UNTEN,
                Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                true, PosY.posBottom, höheVerbraucher + 1, false, "durchschleiftstückRechts");
            Qo.m_rc.connect(tVerbraucherWinkel, tVerbraucherStueck, ImageSubType.TWW_Rohr,
                            Medium.TWW, 0);

            Qo.m_rc.connect(tVerbraucherStueck, verbraucher, ImageSubType.TWW_Rohr, Medium.TWW,
                            0);

            // The last consumer in a ring hands the loop's return to the ring. Any other consumer
            // returns up its own column to the distribution row and on to the right edge.
            if (IsLastConsumerInRingPwh())
            {
                ErstelleRingRechtsPwh(randRingRechts, höheVerteilung, höheVerbraucher);
            }
            else
            {
                Q_RasterObj_Angle tAusgangWinkelRechts = Qo.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.LINKS,
                                                                                 Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                                                                                 true, PosY.posBottom, höheVerteilung, false, "winkelRaus");
                Qo.m_rc.connect(tVerbraucherStueck, tAusgangWinkelRechts, ImageSubType.TWW_Rohr, Medium.TWW,
                                0);
                Qo.m_rc.connect(tAusgangWinkelRechts, randRechts, ImageSubType.TWW_Rohr, Medium.TWW,
                                0);
            }
        }

        /// <summary>
        /// The tee image comes from the wizard setting, with TWW_DoppelDose replaced by its
        /// right-hand form. Under a FlatConnected circulation it becomes TWW_AnbindungZirkulationR
        /// in three cases: the first Pwh object on the left side when Pwh is on both sides, the
        /// first object when Pwh is on the left, and the last object when it is on the right.
        /// </summary>
        private ImageSubType GetTeeImageSubType()
        {
            var teeImageSubType = Qo.m_propDataTW.m_TeeTWW;
            teeImageSubType = teeImageSubType == ImageSubType.TWW_DoppelDose ? ImageSubType.TWW_DoppelDose_Rechts : teeImageSubType;

            if (Qo.m_propDataTW.m_bCircType != CircType.FlatConnected)
            {
                return teeImageSubType;
            }
            switch (Qo.PwhLocation)
            {
                case PwhLocation.Both:
                    return Qo.IsLeftSide && Qo.IsFirstPwh
                               ? ImageSubType.TWW_AnbindungZirkulationR
                               : teeImageSubType;
                case PwhLocation.Left:
                    return (Qo.IsFirstPwh) ? ImageSubType.TWW_AnbindungZirkulationR : teeImageSubType;
                case PwhLocation.Right:
                    return (Qo.IsLastPwh) ? ImageSubType.TWW_AnbindungZirkulationR : teeImageSubType;
                default:
                    return teeImageSubType;
            }
        }

        /// <summary>
        /// Tests the same conditions as GetTeeImageSubType, so it is true exactly when that method
        /// substitutes TWW_AnbindungZirkulationR.
        /// </summary>
        private bool IsAnbindungZirkulation()
        {
            if (Qo.m_propDataTW.m_bCircType != CircType.FlatConnected)
            {
                return false;
            }
            switch (Qo.PwhLocation)
            {
                case PwhLocation.Both:
                    return Qo.IsLeftSide && Qo.IsFirstPwh;
                case PwhLocation.Left:
                    return Qo.IsFirstPwh;
                case PwhLocation.Right:
                    return Qo.IsLastPwh;
                default:
                    return false;
            }
        }

        private void DurchschleifenLinks(Q_RasterObj_Consumer verbraucher, Q_RasterObj_Interface randLinks, Q_RasterObj_Interface randRechts, Q_RasterObj_Interface randRingLinks, int höheVerteilung, int höheVerbraucher)
        {
            // The left loop starts in the medium of the left edge interface, so a TWZ edge gives a
            // TWZ inlet elbow and pipe in the consumer's column on the distribution row.
            SetCurrentMedium(randLinks);
            Q_RasterObj_Angle tEintrittWinkel = Qo.m_rc.setRaster_Angle(_varWinkel, _varMedium, 0, Angle.LINKS,
                Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                true, PosY.posBottom, höheVerteilung, false, "winkelRein");
            Qo.m_rc.connectWithSection(randLinks, tEintrittWinkel, _varRohr, _varMedium,
                                       0, Qo.m_sectionData2);

            // The tee in the consumer's column at consumer row + 1 is always TWW.
            Q_RasterObj_T tVerbraucherStueck = Qo.m_rc.setRaster_T(GetTeeImageSubType(), Medium.TWW, 0, Angle.UNTEN,
                Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                true, PosY.posBottom, höheVerbraucher + 1, false, "durchschleiftstückLinks");
            // For a circulation connection with a TWZ inlet, the TWZ pipe ends at a separate end
            // fitting placed at the tee's position instead of at the TWW tee, so the two media are
            // not joined. Otherwise the inlet feeds the tee.
            if (IsAnbindungZirkulation() && _varMedium == Medium.TWZ)
            {
                var tZirkulationAnbindungsstück = Qo.m_rc.setRaster_ArmatureEnd(GetTeeImageSubType(), _varMedium, 0, Angle.UNTEN,
                    Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                    true, PosY.posBottom, höheVerbraucher + 1, false, "durchschleiftstückZ");
                Qo.m_rc.connect(tEintrittWinkel, tZirkulationAnbindungsstück, _varRohr,
                    _varMedium, 0);
            }
            else
            { 
                Qo.m_rc.connect(tEintrittWinkel, tVerbraucherStueck, _varRohr,
                                _varMedium, 0);
            }

            Qo.m_rc.connect(tVerbraucherStueck, verbraucher, ImageSubType.TWW_Rohr, Medium.TWW,
                            0);
            // For the last consumer in a ring, the ring comes down beside the consumer to its
            // fitting. Otherwise the return crosses to the posLeft, index + 1 column, rises to the
            // distribution row and continues to the right edge, all in TWW.
            if (IsLastConsumerInRingPwh())
            {
                ErstelleRingLinksPwh(randRingLinks, höheVerteilung, höheVerbraucher);
            }
            else
            {
                Q_RasterObj_Angle tVerbraucherWinkel = Qo.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN,
                                                                               PosX.posLeft, Qo.VerbraucherPwhAnschluss.m_PosXIndex + 1,
                                                                               true, PosY.posBottom, höheVerbraucher + 1, false, "winkelNachLinksUnten");
                Qo.m_rc.connect(tVerbraucherStueck, tVerbraucherWinkel, ImageSubType.TWW_Rohr,
                                Medium.TWW, 0);
                Q_RasterObj_Angle tAusgangWinkelLinks = Qo.m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.OBEN,
                                                                                PosX.posLeft, Qo.VerbraucherPwhAnschluss.m_PosXIndex + 1,
                                                                                true, PosY.posBottom, höheVerteilung, false, "winkelRaus");
                Qo.m_rc.connect(tVerbraucherWinkel, tAusgangWinkelLinks, ImageSubType.TWW_Rohr, Medium.TWW,
                                0);
                Qo.m_rc.connect(tAusgangWinkelLinks, randRechts, ImageSubType.TWW_Rohr, Medium.TWW,
                                0);
            }
        }
    }
}
