/*
 * Builds the raster for one TW central quader with up to three chains: TWK always, TWW only when
 * m_lastMediumFlag contains TWW, and TWZ only when the circulation type is not Keine. Assemble
 * checks TestAssemble and always runs AS1 afterwards, but reports true only for allocBottom. AS1
 * records minimum widths, stops during a width-only pass, and otherwise fills a new
 * Q_RasterContainer. Each chain turns through two angles in its own column (right offsets 15, 14
 * and 13) to an interface at the right edge on top rows 3, 2 and 1, each shifted by one row for
 * the Inliner circulation types. SetPropData must be called first.
 */
namespace Talrovel.Schemagenerator
{
    internal class Quader_Central_TW : Quader_Central
    {
        /// <summary>
        /// Must be set before Assemble; Assemble reads m_Allocation from it, and AS1 reads
        /// m_bCircType.
        /// </summary>
        private DlgWizard_PropTW_Data m_propDataTW;

        public Quader_Central_TW(Quader_Base prevQuader, bool bLast)
            : base(prevQuader, bLast)
        { }

        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // Explicit cast: another data subclass throws InvalidCastException.
            m_propDataTW = (DlgWizard_PropTW_Data)data;
        }

        /// <summary>
        /// Unlike the HZ and NG variants, once TestAssemble passes there is no path that skips AS1.
        /// </summary>
        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }
            switch (m_propDataTW.m_Allocation)
            {
                case Allocation.allocBottom:
                    AS1();
                    return true;
                default:
                    AS1(); // Hauptverteiler kann nur unten liegen, deswegen immer initialisieren
                    return false;
            }
        }

        private void AS1()
        {
            // Recorded before the early return so a width-only pass still supplies them; the
            // objects below use left offsets up to 9 and right offsets up to 15.
            setQuderMinWidths(9, 16, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie       , Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            // Declared unassigned and reused as scratch handles. next10 is read after the if/else,
            // so C# definite assignment requires both branches to set it.
            Q_RasterObj_Base next;
            Q_RasterObj_Base next2;
            Q_RasterObj_Base next3;
            Q_RasterObj_Base next4;
            Q_RasterObj_Base next5;
            Q_RasterObj_Base next6;
            Q_RasterObj_Base next7;
            Q_RasterObj_Base next8;
            Q_RasterObj_Base next9;
            Q_RasterObj_Base next10;
            Q_RasterObj_Base next11;
            Q_RasterObj_Base next12;
            Q_RasterObj_Base next13;
            Q_RasterObj_Base next14;
            Q_RasterObj_Base next18;
            Q_RasterObj_Base next19;
            Q_RasterObj_Base next20;

            // Row shift for the three interface rows: with Inliner or UseCircTWW_IL, the TWK
            // interface moves from top row 3 to 4, TWW from 2 to 3, and TWZ from 1 to 2. Any other
            // type, including Keine, keeps 0.
            int nMoveDown = 0;
            if (m_propDataTW.m_bCircType == CircType.Inliner || m_propDataTW.m_bCircType == CircType.UseCircTWW_IL)
                nMoveDown = 1;

            // Trinkwasser
            next4 = m_rc.setRaster_Root(ImageSubType.TW_Anbohrschelle , Medium.TWK, 0, Angle.LINKS, PosX.posLeft,  9, true, PosY.posTop, 9, true);
            next2 = m_rc.setRaster_Armature(ImageSubType.TW_Ventil           , Medium.TWK, 0, Angle.LINKS, PosX.posLeft,  6, true, PosY.posTop, 9, true); m_rc.connect(next4, next2, ImageSubType.TW_Rohr, Medium.TWK, 0);
            next3 = m_rc.setRaster_Armature(ImageSubType.TW_Zaehler          , Medium.TWK, 0, Angle.LINKS, PosX.posLeft,  5, true, PosY.posTop, 9, true); m_rc.connect(next2, next3, ImageSubType.TW_Rohr, Medium.TWK, 0);
            next5 = m_rc.setRaster_Armature(ImageSubType.TW_KFRVentil        , Medium.TWK, 0, Angle.LINKS, PosX.posLeft,  4, true, PosY.posTop, 9, true); m_rc.connect(next3, next5, ImageSubType.TW_Rohr, Medium.TWK, 0);
                next6 = m_rc.setRaster_Armature(ImageSubType.TW_Unterbrechung , Medium.TWK, 0, Angle.LINKS, PosX.posLeft,  3, true, PosY.posTop, 9, true); m_rc.connect(next5, next6, ImageSubType.TW_Rohr, Medium.TWK, 0);
            next7 = m_rc.setRaster_Armature(ImageSubType.TW_Filter           , Medium.TWK, 0, Angle.LINKS, PosX.posLeft,  2, true, PosY.posTop, 9, true); m_rc.connect(next6, next7, ImageSubType.TW_Rohr, Medium.TWK, 0);
            next = m_rc.setRaster_Armature(ImageSubType.TW_Ventil            , Medium.TWK, 0, Angle.LINKS, PosX.posLeft,  1, true, PosY.posTop, 9, true); m_rc.connect(next7, next, ImageSubType.TW_Rohr, Medium.TWK, 0);
            // With TWW present, the TWK line branches at a center T on top row 9 toward the
            // right-hand objects on top row 8.
            if (hasMedium(m_lastMediumFlag, Medium.TWW))
            {
                next13 = m_rc.setRaster_T(ImageSubType.TW_Abzweig        , Medium.TWK, 0, Angle.LINKS, PosX.posCenter,  0, true, PosY.posTop, 9, true); m_rc.connect(next, next13, ImageSubType.TW_Rohr, Medium.TWK, 0);
                next18 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel    , Medium.TWK, 0, Angle.LINKS, PosX.posCenter,  0, true, PosY.posTop,  8, true, "roAng"); m_rc.connect(next13, next18, ImageSubType.TW_Rohr, Medium.TWK, 0);
                next7 = m_rc.setRaster_Armature(ImageSubType.TW_KFRVentil     , Medium.TWK, 0, Angle.LINKS, PosX.posRight,  2, true, PosY.posTop,  8, true); m_rc.connect(next18, next7, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    next8 = m_rc.setRaster_T(ImageSubType.TW_Abzweig     , Medium.TWK, 0, Angle.RECHTS, PosX.posRight,  4, true, PosY.posTop,  8, true); m_rc.connect(next7, next8, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        next = m_rc.setRaster_T(ImageSubType.TW_Abzweig     , Medium.TWK, 0, Angle.LINKS, PosX.posRight,  5, true, PosY.posTop,  8, true); m_rc.connect(next8, next, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        // This end armature at right offset 7, top row 8 occupies the cell later
                        // used as the root of the TWW and TWZ chains.
                        next19 = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_TrinkWErwaermer , Medium.TWK, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, 8, true); m_rc.connect(next, next19, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        // The two end armatures hang off the two Ts: next8 at right offset 4 feeds
                        // the one on top row 10, and next at right offset 5 feeds the one on top
                        // row 7.
                        next20 = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Entleerung      , Medium.TWK, 0, Angle.OBEN, PosX.posRight, 4, true, PosY.posTop, 10, true); m_rc.connect(next8, next20, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        next9 = m_rc.setRaster_ArmatureEnd(ImageSubType.TW_Sicherheitsventil , Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 5, true, PosY.posTop, 7, true); m_rc.connect(next, next9, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    // The angle chain below then starts at the center T, so it branches off that
                    // T.
                    next10 = next13;
            }
            else
            {
                // Without TWW, the angle chain continues directly from the last armature at left
                // offset 1.
                next10 = next;
            }
            // Two angles at right offset 15, the first on top row 9 and the second on top row 3 +
            // nMoveDown, followed by the interface on that same row; for example, nMoveDown 1 puts
            // both on top row 4.
            next11 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel    , Medium.TWK, 0, Angle.RECHTS, PosX.posRight,  15, true, PosY.posTop, 9, true, "roAng1"); m_rc.connect(next10, next11, ImageSubType.TW_Rohr, Medium.TWK, 0);
            next12 = m_rc.setRaster_Angle(ImageSubType.TW_Winkel    , Medium.TWK, 0, Angle.LINKS, PosX.posRight, 15, true, PosY.posTop, 3 + nMoveDown, true, "roAng2"); m_rc.connect(next11, next12, ImageSubType.TW_Rohr, Medium.TWK, 0);
                next13 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 3 + nMoveDown, true, false); m_rc.connect(next12, next13, ImageSubType.TW_Rohr, Medium.TWK, 0);

            // Warmwasser
            if (hasMedium(m_lastMediumFlag, Medium.TWW))
            {
                next4 = m_rc.setRaster_Root(ImageSubType.TWW_TrinkWErwaermer , Medium.TWW, 0, Angle.LINKS, PosX.posRight,  7, true, PosY.posTop, 8, true);
                // next4 is advanced to the valve so that the following angle connects from it.
                next = m_rc.setRaster_Armature(ImageSubType.TWW_Ventil            , Medium.TWW, 0, Angle.LINKS, PosX.posRight,  12, true, PosY.posTop, 8, true); m_rc.connect(next4, next, ImageSubType.TWW_Rohr, Medium.TWW, 0); next4 = next;
                next11 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel     , Medium.TWW, 0, Angle.RECHTS, PosX.posRight, 14, true, PosY.posTop, 8, true, "roAng1"); m_rc.connect(next4, next11, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                // Top row 2 + nMoveDown keeps the TWW interface one row from TWK's 3 + nMoveDown,
                // and column 14 sits beside TWK's column 15.
                next12 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel     , Medium.TWW, 0, Angle.LINKS, PosX.posRight,  14, true, PosY.posTop, 2 + nMoveDown, true, "roAng2"); m_rc.connect(next11, next12, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    next13 = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 2 + nMoveDown, true, false); m_rc.connect(next12, next13, ImageSubType.TWW_Rohr, Medium.TWW, 0);
            }

            // Zirkulation
            if (m_propDataTW.m_bCircType != CircType.Keine)
            {
                next4 = m_rc.setRaster_Root(ImageSubType.TWZ_TrinkWErwaermer , Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, 8, true);
                // Moves from the root's top row 8 to top row 7 at the same offset 7; the chain
                // then runs along row 7 through right offsets 9 to 12.
                next18 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel     , Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 7, true, PosY.posTop, 7, true, "roAng"); m_rc.connect(next4, next18, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    next14 = m_rc.setRaster_Armature(ImageSubType.TWZ_Ventil           , Medium.TWZ, 0, Angle.RECHTS, PosX.posRight,  9, true, PosY.posTop, 7, true); m_rc.connect(next18, next14, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    next = m_rc.setRaster_Armature(ImageSubType.TWZ_Rueckflussverh  , Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 10, true, PosY.posTop, 7, true); m_rc.connect(next14, next, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    next2 = m_rc.setRaster_Armature(ImageSubType.TWZ_Pumpe            , Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 11, true, PosY.posTop, 7, true); m_rc.connect(next, next2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    next5 = m_rc.setRaster_Armature(ImageSubType.TWZ_Ventil           , Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 12, true, PosY.posTop, 7, true); m_rc.connect(next2, next5, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    next11 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel     , Medium.TWZ, 0, Angle.RECHTS, PosX.posRight, 13, true, PosY.posTop, 7, true, "roAng1"); m_rc.connect(next5, next11, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    // Column 13 and top row 1 + nMoveDown keep the TWZ interface one row from
                    // TWW's and two from TWK's.
                    next12 = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel     , Medium.TWZ, 0, Angle.LINKS, PosX.posRight, 13, true, PosY.posTop, 1 + nMoveDown, true, "roAng2"); m_rc.connect(next11, next12, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                    next13 = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, PosY.posTop, 1 + nMoveDown, true, false); m_rc.connect(next12, next13, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }
    }
}
