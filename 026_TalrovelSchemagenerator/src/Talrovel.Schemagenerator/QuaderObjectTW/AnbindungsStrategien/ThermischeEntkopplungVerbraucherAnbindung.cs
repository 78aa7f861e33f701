/*
 * Builds the raster for a consumer that is thermally decoupled. It sizes the block from the icon's
 * symbol spacing, creates a new raster container with the floor line and places edge interfaces
 * for the Pwc and Pwh lines and their optional rings. It then either hands a consumer to a
 * through-loop strategy or runs each line straight across. AssembleGeschossLinien creates the
 * container, so it must run before SetzeRandVerbindungen. The Rand fields set there are what
 * AssemblePwc and AssemblePwh connect, and the _var fields carry the Pwh edge medium and image
 * chosen there into AssemblePwh.
 */
namespace Talrovel.Schemagenerator.QuaderObjectTW.AnbindungsStrategien
{
    public class ThermischeEntkopplungVerbraucherAnbindung : QuaderObjectAnbindungsStrategie
    {
        /// <summary>
        /// Row offsets from the bottom for the Pwc and Pwh distribution lines; each ring line sits
        /// one row outside its line, so the Pwc ring is at row 0 and the Pwh ring at row 9.
        /// </summary>
        private const int PwcVerteilungY = 1;
        private const int PwhVerteilungY = 8;

        /// <summary>
        /// Pipe medium and image for the left and right Pwh edges and their ring edges.
        /// SetzeRandVerbindungen resets them to TWW and switches some to TWZ, and AssemblePwh reads
        /// them again for the straight run.
        /// </summary>
        private Medium _varMediumLinks = Medium.TWW;
        private Medium _varMediumLinksRing = Medium.TWW;
        private Medium _varMediumRechts = Medium.TWW;
        private Medium _varMediumRechtsRing = Medium.TWW;
        private ImageSubType _varRohrLinks = ImageSubType.TWW_Rohr;
        private ImageSubType _varRohrLinksRing = ImageSubType.TWW_Rohr;
        private ImageSubType _varRohrRechts = ImageSubType.TWW_Rohr;
        private ImageSubType _varRohrRechtsRing = ImageSubType.TWW_Rohr;

        /// <summary>
        /// The HelpString setter appends with a leading space, so this tag is added to the existing
        /// text instead of replacing it.
        /// </summary>
        public ThermischeEntkopplungVerbraucherAnbindung(Quader_Object_TW_Ex qo)
            : base(qo)
        {
            Qo.HelpString = "ThermischeEntkopplungVerbraucherAnbindung";
        }

        protected override void SetQuderMinWidths()
        {
            // The icon's left and right symbol spacing become the minimum widths.
            // setQuderMinWidths lifts the left value to 2 when it is below 2, and only when it is
            // not below 2 checks the right one.
            SymbolData data = MyGlobals.g_SymbolData[(int)Qo.m_iconType];
            Qo.setQuderMinWidths(data.m_nSpaceLeft, data.m_nSpaceRight, 2);
        }

        protected override void AssembleGeschossLinien()
        {
            // 0. Zeile ...Geschoß Rohdeckenlinie
            Qo.m_rc = new Q_RasterContainer(
                Qo.m_nQuaderHeight, Qo.m_nWidthL, Qo.m_nWidthR);
            Qo.m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie,
                Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
        }

        protected override void SetzeRandVerbindungen()
        {
            // Pwc edges always use TW_Rohr with TWK at row PwcVerteilungY (1), one on each outer
            // edge, each facing inward.
            RandLinksPwc = Qo.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK,
                0, Angle.RECHTS, PosX.posLeftMax, 0,
                true, PosY.posBottom, PwcVerteilungY, false, false, "RandLinksPwc");

            RandRechtsPwc = Qo.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK,
                0, Angle.LINKS, PosX.posRightMax, 0,
                true, PosY.posBottom, PwcVerteilungY, false, false, "RandRechtsPwc");

            // Reset on each call so that TWZ choices from an earlier pass do not carry over into
            // this one.
            _varMediumRechts = Medium.TWW;
            _varRohrRechts = ImageSubType.TWW_Rohr;
            _varMediumLinks = Medium.TWW;
            _varRohrLinks = ImageSubType.TWW_Rohr;
            _varMediumRechtsRing = Medium.TWW;
            _varRohrRechtsRing = ImageSubType.TWW_Rohr;
            _varMediumLinksRing = Medium.TWW;
            _varRohrLinksRing = ImageSubType.TWW_Rohr;

            // Only a FlatConnected circulation switches Pwh edges to TWZ. On the Left side, the
            // first Pwh object gets a TWZ right edge and objects before it get TWZ on both edges.
            // Elsewhere, with PwhLocation.Right, both ring edges become TWZ. The two ring values
            // are always set together, so they stay equal.
            if (Qo.m_propDataTW.m_bCircType == CircType.FlatConnected)
            {
                if (Qo.m_location == ObjectLocation.Left)
                {
                    if (Qo.IsFirstPwh)
                    {
                        _varMediumRechts = Medium.TWZ;
                        _varRohrRechts = ImageSubType.TWZ_Rohr;
                    }
                    else if (Qo.IsBeforeFirstPwh)
                    {
                        _varMediumRechts = Medium.TWZ;
                        _varRohrRechts = ImageSubType.TWZ_Rohr;
                        _varMediumLinks = Medium.TWZ;
                        _varRohrLinks = ImageSubType.TWZ_Rohr;
                    }
                }
                else if (Qo.PwhLocation == PwhLocation.Right)
                {
                    _varMediumRechtsRing = Medium.TWZ;
                    _varRohrRechtsRing = ImageSubType.TWZ_Rohr;
                    _varMediumLinksRing = Medium.TWZ;
                    _varRohrLinksRing = ImageSubType.TWZ_Rohr;
                }
            }

            // Pwh edges sit at row 8 and take the medium chosen above, so one edge can be TWZ
            // while the other stays TWW.
            RandLinksPwh = Qo.m_rc.setRaster_Interface(_varRohrLinks, _varMediumLinks,
                0, Angle.RECHTS, PosX.posLeftMax, 0,
                true, PosY.posBottom, PwhVerteilungY, false, false, "RandLinksPwh");

            RandRechtsPwh = Qo.m_rc.setRaster_Interface(_varRohrRechts, _varMediumRechts,
                0, Angle.LINKS, PosX.posRightMax, 0,
                true, PosY.posBottom, PwhVerteilungY, false, false, "RandRechtsPwh");

            // Ring Pwc interfaces, one row below the Pwc line at row 0, are created only when a
            // Pwc ring exists.
            if (Qo.IsRingleitungPwc())
            {
                RandLinksRingPwc = Qo.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK,
                    0, Angle.RECHTS, PosX.posLeftMax, 0,
                    true, PosY.posBottom, PwcVerteilungY - 1, false, false, "RandLinksRingPwc");

                RandRechtsRingPwc = Qo.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK,
                    0, Angle.LINKS, PosX.posRightMax, 0,
                    true, PosY.posBottom, PwcVerteilungY - 1, false, false, "RandRechtsRingPwc");
            }

            // Ring Pwh interfaces go one row above the Pwh line, at row 9, with the ring medium
            // chosen above.
            if (Qo.IsRingleitungPwh())
            {
                RandLinksRingPwh = Qo.m_rc.setRaster_Interface(_varRohrLinksRing, _varMediumLinksRing,
                    0, Angle.RECHTS, PosX.posLeftMax, 0,
                    true, PosY.posBottom, PwhVerteilungY + 1, false, false, "RandLinksRingPwh");

                RandRechtsRingPwh = Qo.m_rc.setRaster_Interface(_varRohrRechtsRing, _varMediumRechtsRing,
                    0, Angle.LINKS, PosX.posRightMax, 0,
                    true, PosY.posBottom, PwhVerteilungY + 1, false, false, "RandRechtsRingPwh");
            }

            // For objects on the Left side the left and right fields are exchanged, so code using
            // the Links fields gets the interface at the right edge. Example: Left side with
            // IsFirstPwh makes the right-edge Pwh interface TWZ, and after the swap RandLinksPwh
            // refers to it. Ring fields are swapped only when their rings were created in this
            // call.
            if (Qo.m_location == ObjectLocation.Left)
            {
                Swap(ref RandLinksPwc, ref RandRechtsPwc);
                Swap(ref RandLinksPwh, ref RandRechtsPwh);
                if (Qo.IsRingleitungPwc())
                {
                    Swap(ref RandLinksRingPwc, ref RandRechtsRingPwc);
                }
                if (Qo.IsRingleitungPwh())
                {
                    Swap(ref RandLinksRingPwh, ref RandRechtsRingPwh);
                }
            }
        }

        /// <summary>
        /// The consumer symbol faces down for TW28_EinzelArmatur and TW25_VerbraucherBelueftet and
        /// faces left for every other icon type.
        /// </summary>
        private Angle GetVerbraucherRotation()
        {
            if (Qo.m_iconType == ImageType.TW28_EinzelArmatur || Qo.m_iconType == ImageType.TW25_VerbraucherBelueftet)
            {
                return Angle.UNTEN;
            }
            return Angle.LINKS;
        }

        protected override void AssemblePwc()
        {
            if (Qo.VerbraucherPwcAnschluss != null)
            {
                // Consumer depth is never below 4 rows: a height of 2 gives 4, and 6 stays 6. The
                // same value is passed on to the connecting strategy.
                int verbrauchertiefe = Qo.VerbraucherPwcAnschluss.m_Height < 4 ? 4 : Qo.VerbraucherPwcAnschluss.m_Height;
                Q_RasterObj_Consumer tVerbraucher = Qo.m_rc.setRaster_Consumer(Qo.m_iconType, Medium.TWK,
                    0, GetVerbraucherRotation(), Qo.VerbraucherPwcAnschluss.m_PosX, Qo.VerbraucherPwcAnschluss.m_PosXIndex,
                    true, PosY.posBottom, verbrauchertiefe, true, null, "verbraucher");

                // DurchgeschliffenPwc draws the pipes between the edges, ring edges and consumer;
                // the ring arguments are passed whether or not a Pwc ring exists.
                var pwcVerbindung = new VerbindungsStrategien.DurchgeschliffenPwc(Qo);
                pwcVerbindung.Verbindeverbraucher(tVerbraucher, RandLinksPwc, RandRechtsPwc, RandLinksRingPwc, RandRechtsRingPwc, PwcVerteilungY, verbrauchertiefe);
            }
            else
            {
                // Without a consumer the Pwc line runs straight from edge to edge carrying the
                // following section's data, and a ring, if present, runs parallel without section
                // data.
                Qo.m_rc.connectWithSection(RandLinksPwc, RandRechtsPwc, ImageSubType.TW_Rohr, Medium.TWK,
                    0, Qo.m_sectionData2);

                if (Qo.IsRingleitungPwc())
                {
                    Qo.m_rc.connect(RandLinksRingPwc, RandRechtsRingPwc, ImageSubType.TW_Rohr, Medium.TWK,
                        0);
                }
            }
        }

        protected override void AssemblePwh()
        {
            if (Qo.VerbraucherPwhAnschluss != null)
            {
                // Same floor of 4 rows for the Pwh consumer depth.
                int verbrauchertiefe = Qo.VerbraucherPwhAnschluss.m_Height < 4 ? 4 : Qo.VerbraucherPwhAnschluss.m_Height;
                Q_RasterObj_Consumer tVerbraucher = Qo.m_rc.setRaster_Consumer(Qo.m_iconType, Medium.TWW,
                    0, GetVerbraucherRotation(), Qo.VerbraucherPwhAnschluss.m_PosX, Qo.VerbraucherPwhAnschluss.m_PosXIndex,
                    true, PosY.posBottom, verbrauchertiefe, true, null, "verbraucher");
                
                // DurchgeschliffenPwh chooses between a stub branch and a loop through the
                // consumer and also completes the Pwh ring.
                var pwhVerbindung = new VerbindungsStrategien.DurchgeschliffenPwh(Qo);
                pwhVerbindung.Verbindeverbraucher(tVerbraucher, RandLinksPwh, RandRechtsPwh, RandLinksRingPwh, RandRechtsRingPwh, PwhVerteilungY, verbrauchertiefe);
            }
            else
            {
                // The straight Pwh run takes the right-edge medium and image, so in the Left and
                // IsFirstPwh case above the run is drawn in TWZ.
                Qo.m_rc.connectWithSection(RandLinksPwh, RandRechtsPwh, _varRohrRechts, _varMediumRechts,
                    0, Qo.m_sectionData2);

                if (Qo.IsRingleitungPwh())
                {
                    // Either ring value gives the same result here, since both are always set
                    // together.
                    Qo.m_rc.connect(RandLinksRingPwh, RandRechtsRingPwh, _varRohrLinksRing, _varMediumLinksRing,
                        0);
                }
            }
        }

        protected override void AssemblePwhc()
        {
        }
    }
}
