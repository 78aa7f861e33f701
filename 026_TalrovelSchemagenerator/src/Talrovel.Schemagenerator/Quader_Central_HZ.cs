/*
 * Builds the raster layout for one HZ central quader. Assemble checks TestAssemble and, for
 * allocBottom or allocTop, runs AS1. AS1 first records minimum widths and, unless only widths are
 * wanted, fills a new Q_RasterContainer: a full-width background, then an HZV chain and an HZR
 * chain of raster objects. Each new object is joined to an earlier one by connect with a pipe
 * image. Both chains end in interfaces at the right edge on top rows 2 and 3, the same rows
 * Quader_Duct_HZ uses. SetPropData must run before Assemble, since Assemble reads m_propDataHZ.
 */
namespace Talrovel.Schemagenerator
{
    internal class Quader_Central_HZ : Quader_Central
    {
        /// <summary>
        /// Set only by SetPropData; Assemble dereferences it, so it must be assigned before the
        /// first Assemble call.
        /// </summary>
        private DlgWizard_PropHZ_Data m_propDataHZ;

        public Quader_Central_HZ(Quader_Base prevQuader, bool bLast)
            : base(prevQuader, bLast)
        { }

        /// <summary>
        /// The explicit cast throws InvalidCastException for any other subclass of
        /// DlgWizard_Prop_Data_Base; a null argument is stored as null.
        /// </summary>
        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            m_propDataHZ = (DlgWizard_PropHZ_Data)data;
        }

        /// <summary>
        /// Returns false when TestAssemble fails or when m_Allocation is neither allocBottom nor
        /// allocTop; both allowed allocations produce the same layout.
        /// </summary>
        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }

            switch(m_propDataHZ.m_Allocation)
            {
                case Allocation.allocBottom:
                    AS1();
                    return true;
                case Allocation.allocTop:
                    AS1();
                    return true;
            }
            return false;
        }

        private void AS1()
        {
            // Minimum widths are recorded before the early return, so a pass with
            // m_bOnlyInitQuaderWidthMinWhileAssemble set still contributes widths without building
            // any raster.
            setQuderMinWidths(5, 7, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;
            // The field is reassigned with a fresh container, so a repeated Assemble rebuilds the
            // layout rather than adding to the old one.
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke       , Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            // Vorlaufkreis
            Q_RasterObj_Base next = m_rc.setRaster_Root(ImageSubType.VL_Kessel        , Medium.HZV, 0, Angle.RECHTS, PosX.posLeft,  3, true, PosY.posBottom, 1, true);
            // Each placement line follows the same pattern: place an object, connect it from the
            // previous one with a pipe image, then advance next. The HZV chain stays at left
            // offset 3 through bottom rows 1, 5, 6, 7, 8 and 9.
            Q_RasterObj_Base next2 = m_rc.setRaster_Armature(ImageSubType.VL_3_Wege_Mischer, Medium.HZV, 0, Angle.OBEN, PosX.posLeft,  3, true, PosY.posBottom, 5, true); m_rc.connect(next, next2, ImageSubType.VL_Rohr_Kesselkreis, Medium.HZV, 0); next = next2;
            // The T is kept in nextT because next moves on; it is reused below as the start of the
            // side branch at left offset 5.
            Q_RasterObj_Base nextT = m_rc.setRaster_T          (ImageSubType.VL_Abzweig        , Medium.HZV, 0, Angle.UNTEN, PosX.posLeft,  3, true, PosY.posBottom, 6, true); m_rc.connect(next, nextT, ImageSubType.VL_Rohr_Kesselkreis, Medium.HZV, 0); next = nextT;
            next2 = m_rc.setRaster_Armature(ImageSubType.VL_Absperrung      , Medium.HZV, 0, Angle.OBEN, PosX.posLeft,  3, true, PosY.posBottom, 7, true); m_rc.connect(next, next2, ImageSubType.VL_Rohr_Kesselkreis, Medium.HZV, 0); next = next2;
            next2 = m_rc.setRaster_Armature(ImageSubType.VL_Pumpe           , Medium.HZV, 0, Angle.UNTEN, PosX.posLeft,  3, true, PosY.posBottom, 8, true); m_rc.connect(next, next2, ImageSubType.VL_Rohr_Kesselkreis, Medium.HZV, 0); next = next2;
            next2 = m_rc.setRaster_Armature(ImageSubType.VL_Absperrung      , Medium.HZV, 0, Angle.OBEN, PosX.posLeft,  3, true, PosY.posBottom, 9, true); m_rc.connect(next, next2, ImageSubType.VL_Rohr_Kesselkreis, Medium.HZV, 0); next = next2;
            // next3 keeps the angle so that the interface below can be connected from it after
            // next has been overwritten with the interface itself.
            Q_RasterObj_Base next3 = m_rc.setRaster_Angle(ImageSubType.VL_Winkel         , Medium.HZV, 0, Angle.LINKS, PosX.posLeft,  3, true, PosY.posTop, 2, true, "roAng1"); m_rc.connect(next2, next3, ImageSubType.VL_Rohr_Kesselkreis, Medium.HZV, 0); next = next3;
                        next = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Unterbrechung, Medium.HZV, 0, Angle.RECHTS, PosX.posRightMax, 3, true, PosY.posTop, 2, true, true);m_rc.connect(next3, next, ImageSubType.VL_Rohr_Kesselkreis, Medium.HZV, 0);
            // Side branch from nextT: an angle at left offset 5, bottom row 6, then an end
            // armature at the same offset on bottom row 8; nothing connects back from it.
            Q_RasterObj_Base next4 = m_rc.setRaster_Angle(ImageSubType.VL_Winkel         , Medium.HZV, 0, Angle.UNTEN, PosX.posLeft,  5, true, PosY.posBottom, 6, true, "roAng2"); m_rc.connect(nextT, next4, ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0);
            Q_RasterObj_Base next5 = m_rc.setRaster_ArmatureEnd(ImageSubType.VL_Sicherheitsventil, Medium.HZV, 0, Angle.UNTEN, PosX.posLeft,  5, true, PosY.posBottom, 8, true); m_rc.connect(next4, next5, ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0);

            // Rücklaufkreis
            next = m_rc.setRaster_Root(ImageSubType.RL_Kessel, Medium.HZR, 0, Angle.RECHTS, PosX.posLeft,  2, true, PosY.posBottom, 1, true);
            // After this line both next and next2 point to the T at bottom row 5; the T at row 6
            // and the end armature at left offset 3 both branch from it.
            next2 = m_rc.setRaster_T(ImageSubType.RL_Abzweig, Medium.HZR, 0, Angle.UNTEN, PosX.posLeft,  2, true, PosY.posBottom, 5, true); m_rc.connect(next, next2, ImageSubType.RL_Rohr_Kesselkreis, Medium.HZR, 0); next = next2;
            Q_RasterObj_Base next6 = m_rc.setRaster_T(ImageSubType.RL_Abzweig, Medium.HZR, 0, Angle.OBEN, PosX.posLeft,  2, true, PosY.posBottom, 6, true); m_rc.connect(next2, next6, ImageSubType.RL_Rohr_Kesselkreis, Medium.HZR, 0);
                        // This end armature sits at left offset 3, bottom row 5, the same cell as
                        // the HZV armature placed above, and hangs off the row-5 T rather than
                        // continuing the chain.
                        next2 = m_rc.setRaster_ArmatureEnd(ImageSubType.RL_3_Wege_Mischer, Medium.HZR, 0, Angle.OBEN, PosX.posLeft,  3, true, PosY.posBottom, 5, true); m_rc.connect(next, next2, ImageSubType.RL_Rohr_Kesselkreis, Medium.HZR, 0);
                        // Connected from next6, the row-6 T, not from next; next6 is needed again
                        // for the right-hand branch before it is reassigned.
                        next = m_rc.setRaster_Armature(ImageSubType.RL_Absperrung             , Medium.HZR, 0, Angle.OBEN, PosX.posLeft,  2, true, PosY.posBottom, 7, true); m_rc.connect(next6, next, ImageSubType.RL_Rohr_Kesselkreis, Medium.HZR, 0);
                        next2 = m_rc.setRaster_Angle(ImageSubType.RL_Winkel                   , Medium.HZR, 0, Angle.LINKS, PosX.posLeft,  2, true, PosY.posTop, 3, true, "roAng1"); m_rc.connect(next, next2, ImageSubType.RL_Rohr_Kesselkreis, Medium.HZR, 0); next = next2;
            // Offset 0 at posRightMax here versus 3 for the HZV interface; the row, top 3, matches
            // the HZR interface of Quader_Duct_HZ.
            next = m_rc.setRaster_Interface(ImageSubType.RL_Rohr_Unterbrechung                , Medium.HZR, 0, Angle.RECHTS, PosX.posRightMax,  0, true, PosY.posTop, 3, true, true);m_rc.connect(next2, next, ImageSubType.RL_Rohr_Kesselkreis, Medium.HZR, 0);
                        // Starts the right-hand branch from the old next6 at left offset 2, bottom
                        // row 6. This connect must run before next6 is reassigned on the next
                        // line, or the branch would start from the wrong T.
                        next2 = m_rc.setRaster_Armature(ImageSubType.RL_Manometer                           , Medium.HZR, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, 6, true);m_rc.connect(next6, next2, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0);
            // From here on, next6 means the T at right offset 3, bottom row 6, which feeds both
            // the end armature at right offset 4 and the angle at right offset 3, bottom row 2.
            next6 = m_rc.setRaster_T(ImageSubType.RL_Abzweig                                   , Medium.HZR, 0, Angle.RECHTS, PosX.posRight,  3, true, PosY.posBottom, 6, true);m_rc.connect(next2, next6, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0);
            next2 = m_rc.setRaster_ArmatureEnd(ImageSubType.RL_Entleerung                      , Medium.HZR, 0, Angle.LINKS, PosX.posRight,  4, true, PosY.posBottom, 6, true);m_rc.connect(next6, next2, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0);next = next2;
            next2 = m_rc.setRaster_Angle(ImageSubType.RL_Winkel                                , Medium.HZR, 0, Angle.UNTEN, PosX.posRight,  3, true, PosY.posBottom, 2, true, "roAng2");m_rc.connect(next6, next2, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0);
            // The chain ends at right offset 6, bottom row 2, with no further connection.
            next = m_rc.setRaster_ArmatureEnd(ImageSubType.RL_Ausdehnungsgefaess_geschlossen  , Medium.HZR, 0, Angle.RECHTS, PosX.posRight,  6, true, PosY.posBottom, 2, true);m_rc.connect(next2, next, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0);

        }
    }
}
