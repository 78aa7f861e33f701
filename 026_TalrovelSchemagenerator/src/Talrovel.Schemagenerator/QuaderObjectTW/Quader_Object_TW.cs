/*
 * Lays out the pipe raster of one object that carries TWK, TWW and TWZ lines. SetPropData stores
 * the property data and the allocBottom row and bend defaults, so it has to run before Assemble.
 * After TestAssemble passes, Assemble runs one of AS0 to AS3, chosen from the hygiene flags,
 * property flags, circulation type and the media already recorded in LastMediumFlag. Each AS
 * routine sets m_ConsumerAngle and the minimum widths, stops there in a width-only pass, and
 * otherwise builds a new Q_RasterContainer in m_rc and connects interfaces, tees, bends and
 * consumers in it. The Build helpers draw into that same container.
 */
using System;

namespace Talrovel.Schemagenerator.QuaderObjectTW
{
    public class Quader_Object_TW : Quader_Object
    {
        /// <summary>
        /// Bend orientations for AS3 on the allocBottom path: m_Angle1 to m_Angle3 shape the TWW
        /// loop of a right-located object and the L variants that of a left-located one.
        /// SetPropData fixes them, and the top path uses its own constants instead.
        /// </summary>
        Angle m_Angle1;
        Angle m_Angle1L;
        Angle m_Angle2;
        Angle m_Angle2L;
        Angle m_Angle3;
        Angle m_Angle3L;
        /// <summary>
        /// m_AngleT is the tee orientation and m_AngleZirk the TWZ bend orientation, both read only
        /// when the allocation is allocBottom; on allocTop the AS routines use RECHTS and UNTEN
        /// instead.
        /// </summary>
        Angle m_AngleT;
        Angle m_AngleZirk;
        /// <summary>
        /// Orientation for the consumer symbols. Assemble resets it to UNTEN and each AS routine
        /// recomputes it before placing consumers, so it only matters while an AS routine runs.
        /// </summary>
        Angle m_ConsumerAngle;

        /// <summary>
        /// Fixed row indexes for the TWK, TWW and TWZ horizontal runs on allocBottom (0, 1 and 2
        /// after SetPropData). They replace the values from CalcOutLetPosition in AS1, AS2 and AS3
        /// and are used directly by the loop-through helpers.
        /// </summary>
        int m_posHeightTWK;
        int m_posHeightTWW;
        int m_posHeightTWZ;

        /// <summary>
        /// Vertical anchor of the horizontal runs on allocBottom; SetPropData sets it to posBottom,
        /// and it replaces hori_PosY from CalcOutLetPosition.
        /// </summary>
        PosY m_posT;

        /// <summary>
        /// Typed property data, stored by SetPropData and read by every layout routine; until
        /// SetPropData runs it is null and Assemble would fail on the first field access.
        /// </summary>
        public DlgWizard_PropTW_Data m_propDataTW;
        /// <summary>
        /// Row offset between a consumer's connection height and the tee or bend next to it on
        /// allocBottom; -1 after SetPropData, so a connection height of 3 puts those parts on row
        /// 2. AS2 and AS3 use +1 on allocTop instead.
        /// </summary>
        int m_ZirkStep;

        /// <summary>
        /// Passes all arguments to the base constructor and then sets m_CircObjectConnection to
        /// NONE; while it stays NONE, Assemble never reaches AS2 and the LOOP return passes in AS1
        /// and AS3 are skipped.
        /// </summary>
        public Quader_Object_TW(Quader_Base prevQuader, bool bLast, ImageType iconType, ObjectLocation location, int lastMediumFlag) : base(prevQuader, bLast, iconType, location, lastMediumFlag)
        {
            m_CircObjectConnection = CircObjectConnection.NONE;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException when data is of another type. Everything
        /// after it resets the layout defaults, so calling SetPropData again discards any changed
        /// rows or angles.
        /// </summary>
        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            m_propDataTW = (DlgWizard_PropTW_Data)data;

            // allocBottom defaults: horizontal runs anchored at posBottom with TWK on row 0, TWW
            // on row 1 and TWZ on row 2, so each pipe sits one row above the previous.
            m_posT = PosY.posBottom;

            m_posHeightTWK = 0;
            m_posHeightTWW = 1;
            m_posHeightTWZ = 2;

            // Tees and the TWZ bend face LINKS on allocBottom; allocTop code uses RECHTS and UNTEN
            // and does not read these.
            m_AngleT = Angle.LINKS;
            m_AngleZirk = Angle.LINKS;

            // Right-side TWW loop in AS3: Angle1 turns off the run, Angle2 turns toward the return
            // tee, Angle3 leads back to the run.
            m_Angle3 = Angle.UNTEN;
            m_Angle2 = Angle.LINKS;
            m_Angle1 = Angle.RECHTS;

            // Left-side counterparts used by AS3 when m_location is Left; they hold the same
            // values as the right-side set.
            m_Angle3L = Angle.UNTEN;
            m_Angle2L = Angle.LINKS;
            m_Angle1L = Angle.RECHTS;

            // Negative step, so tees and bends sit one row under the consumer connection height on
            // allocBottom.
            m_ZirkStep = -1;
        }

        /// <summary>
        /// Returns false only when TestAssemble fails, and true once a layout routine has run. The
        /// checks are ordered and the first match wins, so reordering them changes which routine
        /// draws an object.
        /// </summary>
        public override bool Assemble()
        {
            // No layout work happens on failure; m_ConsumerAngle and m_rc keep their previous
            // values.
            if (!TestAssemble())
                return false;

            // Reset before dispatch so every routine starts from the same consumer orientation.
            m_ConsumerAngle = Angle.UNTEN;

            // Durchgangsbatterie ohne Geräteanschlüsse
            if (m_hygFlagTW != Hyg.NONE || m_hygFlagTWW != Hyg.NONE)
                if (m_propDataTW.m_Allocation == Allocation.allocTop)
                {
                    // Reached only when a TW or TWW hygiene flag is set and the allocation is
                    // allocTop; such objects get the AS0 layout, which places consumers and the
                    // background line but no interfaces or pipe runs.
                    AS0();
                    return true;
                }

            

            // Durchgangsbatterie mit Geräteanschlüssen ohne Armaturen
            if (m_propDataTW.m_bOnlyConnection)
            {
                // Objects that only show a connection also use AS0. Because the hygiene check
                // comes first, an object matching both still ends here in AS0.
                AS0();
                return true;
            }


            // For these four circulation types AS2 can never be chosen. If TWW is already in
            // LastMediumFlag, AS1 is used; otherwise the TWW loop flag chooses between AS3 and
            // AS1.
            if (m_propDataTW.m_bCircType == CircType.StrandConnected || m_propDataTW.m_bCircType == CircType.NO_CIRC ||
                m_propDataTW.m_bCircType == CircType.UseCircTWW || m_propDataTW.m_bCircType == CircType.UseCircTWW_IL)
            {
                // Bekannt ist, dass es eine Durchzirkulation nicht geben kann.
                if (hasMedium(LastMediumFlag, Medium.TWW))
                {
                    // Eine Durchzirkulation hinter diesem Objekt ist nicht möglich, es muss an dieser Stelle
                    // eine Zufürhung sein
                    AS1();
                    return true;
                }

                // With the loop flag set and no TWW recorded yet, AS3 draws the TWW loop around
                // the consumer; without it AS1 draws plain tees.
                if (m_propDataTW.m_bTWW_Loop) //Rückfluß betrachten
                    AS3();
                else
                    AS1();

                return true;
            }

            // Remaining circulation types, FlatConnected among them, reach this point. AS2 is only
            // chosen when TWW is already recorded and the connection kind is NORMAL or LOOP; a
            // NONE connection falls through to the loop-flag choice below.
            if (hasMedium(LastMediumFlag, Medium.TWW))
            {
                // Ende einer Durchzirkulation
                if (m_CircObjectConnection == CircObjectConnection.NORMAL || m_CircObjectConnection == CircObjectConnection.LOOP)
                {
                    AS2();
                    return true;
                }
            }

            // Nicht feststellbar ob es eine Durchzirkulation geben kann, eigenes Geschoss beginnt mit Trinkwasser.
            if (m_propDataTW.m_bTWW_Loop) //Rückfluß betrachten
            {
                // Even with the loop flag set, an object whose LastMediumFlag already holds TWW
                // gets AS1 instead of AS3.
                if (hasMedium(LastMediumFlag, Medium.TWW)) //wenn noch keine TWW Leitungen vorhanden sind
                {
                    AS1();
                    return true;
                }
                // AS3 runs and control falls through to the shared return true below.
                AS3();
            }
            else
            {
                AS1();
            }

            return true;
        }

        /// <summary>
        /// Starts from the taller of the two symbol connections: heights 2 and 5 give 5, a single
        /// connection gives its own height, and two null connections give 0. Loop flags or
        /// FlatConnected then raise the result to a minimum, and it is never lowered.
        /// </summary>
        int calculateConnectionHeight(SymbolData.SymbolConnection scTW, SymbolData.SymbolConnection scTWW)
        {
            int nMaxHeigth;

            if (scTW != null && scTWW != null)
                nMaxHeigth = Math.Max(scTW.m_Height, scTWW.m_Height);
            else if (scTW == null && scTWW != null)
                nMaxHeigth = scTWW.m_Height;
            else if (scTWW == null && scTW != null)
                nMaxHeigth = scTW.m_Height;
            else
                nMaxHeigth = 0;

            // Without any loop flag and without FlatConnected, the symbol height is returned
            // unchanged, 0 included.
            if (m_propDataTW.m_bTW_Loop || m_propDataTW.m_bTWW_Loop ||
                m_propDataTW.m_bCircType == CircType.FlatConnected)
            {
                // FlatConnected needs at least 4 rows and loop-only cases at least 3: heights 1
                // and 2 give 4 under FlatConnected, while heights 2 and 1 with only the TW loop
                // set give 3.
                if (m_propDataTW.m_bCircType == CircType.FlatConnected && m_propDataTW.m_bCircType != CircType.NO_CIRC)
                {
                    if (nMaxHeigth < 4)
                        nMaxHeigth = 4;
                }
                else if (nMaxHeigth < 3)
                    nMaxHeigth = 3;
            }

            return nMaxHeigth;
        }
        /// <summary>
        /// Layout with consumers and the background line only, with no interfaces, tees or
        /// horizontal runs. With both symbol connections null, only the background line is drawn.
        /// </summary>
        private void AS0()
        {
            // Das Objekt hat definitiv keine Durchzirkulation
            HelpString = "AS0()";
            // The global symbol table is indexed by the icon type. Connection 0 feeds the TWK
            // consumer and connection 1 the TWW consumer; either can be null, and each use below
            // is guarded.
            SymbolData sd = MyGlobals.g_SymbolData[(int)m_iconType];

            SymbolData.SymbolConnection scTW = sd.GetSymbolConnection(0);
            SymbolData.SymbolConnection scTWW = sd.GetSymbolConnection(1);

            // OBEN only when the TW connection comes from above and the allocation is allocTop;
            // every other case, a null TW connection included, gives UNTEN.
            if (scTW != null && hasFlag(Flag.flgFromAbove, scTW.m_ConFlag))
                if (m_propDataTW.m_Allocation == Allocation.allocTop)
                    m_ConsumerAngle = Angle.OBEN;
                else
                    m_ConsumerAngle = Angle.UNTEN;
            else
                m_ConsumerAngle = Angle.UNTEN;

            // Minimum widths come from the symbol's side spaces. The third argument is 2 here,
            // while AS2 and AS3 can pass 4 for FlatConnected.
            this.setQuderMinWidths(sd.m_nSpaceLeft, sd.m_nSpaceRight, 2);

            // In a width-only pass the routine stops after the width call, so m_rc is not replaced
            // and nothing is placed.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            // Created after setQuderMinWidths so the container is sized with the current height
            // and left and right widths; any raster from an earlier Assemble is replaced.
            this.m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);
            // Full-width background line at the bottom, drawn first in every routine.
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            // The TWK consumer sits at its own symbol height and carries m_sectionData1.
            if (scTW != null)
                m_rc.setRaster_Consumer(m_iconType, Medium.TWK, 0, m_ConsumerAngle, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, scTW.m_Height, true, this.m_sectionData1);

            if (scTWW != null)
            {
                // The TWW consumer orientation depends only on its own from-above flag, not on the
                // allocation, and it overwrites the angle set for TWK.
                if (hasFlag(Flag.flgFromAbove, scTWW.m_ConFlag))
                    m_ConsumerAngle = Angle.OBEN;
                else
                    m_ConsumerAngle = Angle.UNTEN;

                m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, scTWW.m_Height, true, this.m_sectionData1);
            }
        }

        /// <summary>
        /// Layout for objects that can take part in circulation and have consumers. It draws the
        /// TWK run with its branch to the consumer, then the TWW run, then an optional second TWW
        /// pass for LOOP, and finally a straight TWZ pass.
        /// </summary>
        private void AS1()
        {
            // Das Objekt kann eine Durchzirkulation haben und hat auch einen Verbraucher
            HelpString = "AS1()";

            SymbolData sd = MyGlobals.g_SymbolData[(int)m_iconType];

            SymbolData.SymbolConnection scTW = sd.GetSymbolConnection(0);
            SymbolData.SymbolConnection scTWW = sd.GetSymbolConnection(1);

            // Same orientation rule as AS0: OBEN only for a from-above TW connection with
            // allocTop.
            if (scTW != null && hasFlag(Flag.flgFromAbove, scTW.m_ConFlag))
                if (m_propDataTW.m_Allocation == Allocation.allocTop)
                    m_ConsumerAngle = Angle.OBEN;
                else
                    m_ConsumerAngle = Angle.UNTEN;
            else
                m_ConsumerAngle = Angle.UNTEN;

            setQuderMinWidths(sd.m_nSpaceLeft, sd.m_nSpaceRight, 2);

            // Computed before the width-only return, so the connection height also covers loop and
            // FlatConnected minimums when consumers are placed below.
            int connectH = calculateConnectionHeight(scTW, scTWW);

            // Width-only pass: nothing below runs and m_rc keeps its previous content.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            Q_RasterObj_Base ro_T;
            Q_RasterObj_Base ro_ConsumTWK;

            PosY hori_PosY;
            int tw_posH, tww_posH, level_TW_Conn, level_TWZ_Conn, index_TWZ;
            // Only a default; both branches below assign angleToT.
            Angle angleToT = Angle.LINKS;

            // CalcOutLetPosition fills the row positions for the allocTop case. On allocBottom,
            // the block below overwrites hori_PosY, both pipe rows and the TWZ row with the
            // SetPropData defaults, so only level_TW_Conn, used by the LOOP pass, still comes from
            // it there.
            m_propDataTW.CalcOutLetPosition(out hori_PosY, out tww_posH, out tw_posH, out level_TW_Conn, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);
            // allocBottom example: TWK on row 0, TWW on row 1, TWZ on row 2, tees facing m_AngleT.
            if (m_propDataTW.m_Allocation == Allocation.allocBottom)
            {
                hori_PosY = m_posT;
                tww_posH = m_posHeightTWW;
                tw_posH = m_posHeightTWK;
                angleToT = m_AngleT;
                level_TWZ_Conn = m_posHeightTWZ;
            }
            else
            {
                // On allocTop the TWW row is one less than the TWK row, so tw_posH 5 gives
                // tww_posH 4, and tees face RECHTS.
                tww_posH = tw_posH - 1;
                angleToT = Angle.RECHTS;
            }

            // Gemeinsame K und W Rohre zeichnen
            Q_RasterObj_Base ro_InterTW_Begin;
            Q_RasterObj_Base ro_InterTW_End;
            Q_RasterObj_Base SwapOhjs;

            // Two interfaces at the outer edges on the TWK row: RECHTS at posLeftMax and LINKS at
            // posRightMax.
            ro_InterTW_Begin = this.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tw_posH, false, false, "roInterL");
            ro_InterTW_End = this.m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tw_posH, false, false, "roInterR");

            // For left-located objects Begin and End swap, so Begin becomes the right-edge
            // interface. Since the section data is always attached on the Begin side, this mirrors
            // where m_sectionData2 appears.
            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterTW_Begin;
                ro_InterTW_Begin = ro_InterTW_End;
                ro_InterTW_End = SwapOhjs;
            }

            // The TWK consumer gets no section data when the TWK line is looped through, and
            // m_sectionData1 otherwise.
            if (scTW != null)
            {

                // Loop-through applies only when TWK has not appeared yet and the TW loop flag is
                // set.
                if (TWDurchschleifTest())
                {
                    ro_ConsumTWK = m_rc.setRaster_Consumer(m_iconType, Medium.TWK, 0, m_ConsumerAngle, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, connectH, true, null, "roConsumNull");
                }
                else
                    ro_ConsumTWK = m_rc.setRaster_Consumer(m_iconType, Medium.TWK, 0, m_ConsumerAngle, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, connectH, true, this.m_sectionData1, "roConsumData");

                // das T immer kleben
                bool bSpecialGenerate = false;

                // The flag records that a special branch already joined the tee to End and to the
                // consumer, so the normal branch below must not add a second tee. It is set only
                // when a hygiene branch is drawn for an object whose TWK line already appeared.
                if (HygTest())
                {
                    // Wenn die TWK Leitung zum letzten Mal Vorkommen kann, zeichne den Abgang
                    if (hasMedium(m_lastMediumFlag, Medium.TWK))
                    {
                        // Tee on the TWK run at the consumer's column, fed from Begin with
                        // m_sectionData2.
                        ro_T = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, angleToT, scTW.m_PosX, scTW.m_PosXIndex, true, hori_PosY, tw_posH, false, "roT1");
                        m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                        // From here BuildHygObjectAbzweig_TW makes the remaining connections from
                        // this tee.
                        bSpecialGenerate = true;
                        HelpString = "BuildHygObjectAbzweig_TW";
                        // The helper joins the tee to End and, through an armature, to the
                        // consumer, and adds the hygiene TWK line with index 1.
                        BuildHygObjectAbzweig_TW(ro_T, ro_ConsumTWK, ro_InterTW_End, scTW, connectH);
                    }
                    else
                    {
                        // TWK not recorded yet: only the raised index 1 pass is drawn, and
                        // bSpecialGenerate stays false, so the normal or loop-through branch below
                        // still connects the consumer.
                        BuildHygPassAbove(m_rc, scTW);
                    }
                }

                // Reached without hygiene, or with hygiene when only the pass above was drawn.
                if (!bSpecialGenerate)
                {
                    if (TWDurchschleifTest())
                    {
                        BuildTWDurchschleif(ro_InterTW_Begin, ro_InterTW_End, scTW, ro_ConsumTWK, connectH);
                    }
                    else
                    {
                        // Plain branch: tee on the run, section on the Begin side, straight on to
                        // End and down to the consumer.
                        ro_T = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, angleToT, scTW.m_PosX, scTW.m_PosXIndex, true, hori_PosY, tw_posH, false);
                        m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);
                        m_rc.connect(ro_T, ro_InterTW_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        m_rc.connect(ro_T, ro_ConsumTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                }
            }
            else
            {
                // Without a TW connection the run goes straight through. BuildHygPassAbove does
                // not read its scTW argument, so passing null there reaches no dereference.
                if (HygTest())
                    BuildHygPassAbove(m_rc, scTW);
                m_rc.connectWithSection(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);
            }

            // Spezielle TWW Rohre zeichnen
            ro_InterTW_Begin = this.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tww_posH, false, false, "roInterL");
            ro_InterTW_End = this.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tww_posH, false, false, "roInterR");

            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterTW_Begin;
                ro_InterTW_Begin = ro_InterTW_End;
                ro_InterTW_End = SwapOhjs;
            }

            if (scTWW != null)
            {
                // For circulation types other than UseCircTWW and UseCircTWW_IL, a TWW tee is
                // always drawn and joined to both edges before the consumer is placed.
                if (m_propDataTW.m_bCircType != CircType.UseCircTWW && m_propDataTW.m_bCircType != CircType.UseCircTWW_IL)
                {
                    // wenn noch kein TWW vorhanden ist muss dieses erzeugt werden (ist kein Durchzirkulierschema)

                    ro_T = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, angleToT, scTWW.m_PosX, scTWW.m_PosXIndex, true, hori_PosY, tww_posH, false, "roT1");
                    m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);
                    m_rc.connect(ro_T, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The consumer drops its section data when the TWW line is looped through, as
                    // on the TWK side.
                    if (TWWDurchschleifTest())
                        ro_ConsumTWK = m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH, true, null, "roConsumNull");
                    else
                        ro_ConsumTWK = m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH, true, this.m_sectionData1, "roConsumData");

                    m_rc.connect(ro_T, ro_ConsumTWK, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
                else
                {
                    // For UseCircTWW types the consumer comes first, and the tee is drawn only
                    // afterwards by one of the branches below.
                    if (TWWDurchschleifTest())
                        ro_ConsumTWK = m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH, true, null);
                    else
                        ro_ConsumTWK = m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH, true, this.m_sectionData1);

                    // das T immer kleben
                    bool bSpecialGenerate = false;

                    // If TWW was already recorded, the hygiene TWW branch draws the tee and all
                    // its connections; otherwise only the raised TWW pass is added and the normal
                    // or loop-through branch below still runs.
                    if (hasMedium(m_lastMediumFlag, Medium.TWW))
                    {
                        // Wenn die TWW Leitung zum letzten Mal Vorkommen kann, zeichne den Abgang
                        ro_T = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, angleToT, scTWW.m_PosX, scTWW.m_PosXIndex, true, hori_PosY, tww_posH, false, "roT1");
                        m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);

                        bSpecialGenerate = true;
                        HelpString = "BuildHygObjectAbzweig_TWW";
                        BuildHygObjectAbzweig_TWW(ro_T, ro_ConsumTWK, ro_InterTW_End, scTWW, connectH);
                    }
                    else
                    {
                        HelpString = "BuildHygPassAboveTWW";
                        // Adds the index 1 TWW line; bSpecialGenerate stays false, so the consumer
                        // is connected below.
                        BuildHygPassAboveTWW(m_rc, scTWW);
                    }

                    // Without the special branch, the tee or loop-through connects Begin, End and
                    // the consumer.
                    if (!bSpecialGenerate)
                    {
                        if (TWWDurchschleifTest())
                        {
                            HelpString = "BuildTWWDurchschleif";
                            // The loop-through helper receives the TW symbol connection and draws
                            // with the row and step fields it reads.
                            BuildTWWDurchschleif(ro_InterTW_Begin, ro_InterTW_End, scTW, ro_ConsumTWK, connectH);
                        }
                        else
                        {
                            HelpString = "Normal";
                            ro_T = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, angleToT, scTWW.m_PosX, scTWW.m_PosXIndex, true, hori_PosY, tww_posH, false);
                            m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);
                            m_rc.connect(ro_T, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                            m_rc.connect(ro_T, ro_ConsumTWK, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                        }
                    }
                }
            }
            else
            {
                // No TWW consumer: a straight TWW run carrying m_sectionData2.
                m_rc.connectWithSection(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);
            }

            // For a LOOP connection a second TWW line with index 1 passes straight through at
            // level_TW_Conn; on allocBottom that row still comes from CalcOutLetPosition.
            if (m_CircObjectConnection == CircObjectConnection.LOOP)
            {
                // durchschleifen des Rückflusses
                ro_InterTW_Begin = this.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, level_TW_Conn, false, false);
                ro_InterTW_End = this.m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, level_TW_Conn, false, false);

                if (m_location == ObjectLocation.Left)
                {
                    SwapOhjs = ro_InterTW_Begin;
                    ro_InterTW_Begin = ro_InterTW_End;
                    ro_InterTW_End = SwapOhjs;
                }

                m_rc.connect(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 1);
            }

            // Zirkrohre ziehen

            if (m_propDataTW.m_Allocation == Allocation.allocBottom)
            {
                // Gemeinsame K und W Rohre zeichnen
                ro_InterTW_Begin = this.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, level_TWZ_Conn, false, false, "roInterL");
                // With the interface on the line above, this places the TWZ pass on the TWZ row,
                // which is row 2 by default on allocBottom; both TWZ interfaces face RECHTS,
                // unlike the TWK and TWW pairs.
                ro_InterTW_End = this.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, hori_PosY, level_TWZ_Conn, false, false, "roInterR");
            }
            else
            {
                // Gemeinsame K und W Rohre zeichnen
                ro_InterTW_Begin = this.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tw_posH - 2, false, false, "roInterL");
                // On allocTop the TWZ row is two less than the TWK row: tw_posH 5 puts TWZ on row
                // 3, one less than TWW on row 4.
                ro_InterTW_End = this.m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, hori_PosY, tw_posH - 2, false, false, "roInterR");
            }

            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterTW_Begin;
                ro_InterTW_Begin = ro_InterTW_End;
                ro_InterTW_End = SwapOhjs;
            }

            // TWZ always goes straight through in AS1, with m_sectionData2 on the Begin side.
            m_rc.connectWithSection(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TWZ_Rohr, Medium.TWZ, 0, this.m_sectionData2);
        }

        /// <summary>
        /// Layout at the end of a circulation, reached only with TWW already recorded and a NORMAL
        /// or LOOP connection. NORMAL ties the TWW consumer through a circulation armature to a TWZ
        /// branch; LOOP routes an index 1 return line through a tee under the consumer. Without a
        /// TWW connection both runs pass straight.
        /// </summary>
        private void AS2()
        {
            // Das Objekt btrachtet hat eine  Rücklaufverrohrung
            HelpString = "AS2()";

            SymbolData sd = MyGlobals.g_SymbolData[(int)m_iconType];

            SymbolData.SymbolConnection scTW = sd.GetSymbolConnection(0);
            SymbolData.SymbolConnection scTWW = sd.GetSymbolConnection(1);

            if (scTW != null && hasFlag(Flag.flgFromAbove, scTW.m_ConFlag))
                if (m_propDataTW.m_Allocation == Allocation.allocTop)
                    m_ConsumerAngle = Angle.OBEN;
                else
                    m_ConsumerAngle = Angle.UNTEN;
            else
                m_ConsumerAngle = Angle.UNTEN;

            // Width 4 for FlatConnected with TWW recorded, otherwise 2; wider objects leave room
            // for the TWZ branch beside the consumer column.
            if (m_propDataTW.m_bCircType == CircType.FlatConnected && hasMedium(LastMediumFlag, Medium.TWW))
                setQuderMinWidths(sd.m_nSpaceLeft, sd.m_nSpaceRight, 4);
            else
                setQuderMinWidths(sd.m_nSpaceLeft, sd.m_nSpaceRight, 2);

            // Needed below as the base for the armature and bend rows, connectH + ZirkStep.
            int connectH = calculateConnectionHeight(scTW, scTWW);

            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            Q_RasterObj_Base ro_T;
            Q_RasterObj_Base ro_ConsumTWK;
            Q_RasterObj_Base ro_Zirk;
            Q_RasterObj_Base ro_bogen;
            Q_RasterObj_Base ro_InterTW_Begin;
            Q_RasterObj_Base ro_InterTW_End;
            Q_RasterObj_Base SwapOhjs;
            Q_RasterObj_Base ro_InterTWZ_Begin;
            Q_RasterObj_Base ro_InterTWZ_End;

            PosY hori_PosY;
            int tw_posH, tww_posH, level_TW_Conn, index_TWZ, level_TWZ_Conn;

            m_propDataTW.CalcOutLetPosition(out hori_PosY, out tww_posH, out tw_posH, out level_TW_Conn, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);

            int ZirkStep;
            Angle bogenAngle;
            Angle AngleToT;

            // allocBottom takes every row and angle from the SetPropData defaults; with ZirkStep
            // -1 and a connection height of 4 the circulation parts sit on row 3.
            if (m_propDataTW.m_Allocation == Allocation.allocBottom)
            {
                hori_PosY = m_posT;
                tww_posH = m_posHeightTWW;
                tw_posH = m_posHeightTWK;
                level_TWZ_Conn = m_posHeightTWZ;
                AngleToT = m_AngleT;
                level_TWZ_Conn = m_posHeightTWZ;
                ZirkStep = m_ZirkStep;
                bogenAngle = m_AngleZirk;
                AngleToT = m_AngleT;
            }
            else
            {
                // allocTop: TWW one row less than TWK, TWZ row from CalcPosHeightTWZ_Top(1), which
                // gives 1 or 0, and ZirkStep +1, so a connection height of 4 puts the circulation
                // parts on row 5.
                tww_posH = tw_posH - 1;
                level_TWZ_Conn = CalcPosHeightTWZ_Top(1);
                AngleToT = Angle.RECHTS;
                ZirkStep = 1;
                bogenAngle = Angle.UNTEN;
            }

            // TWK part, the same as AS1 except that the consumer always carries m_sectionData1.
            ro_InterTW_Begin = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tw_posH, false, false);
            ro_InterTW_End = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tw_posH, false, false);

            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterTW_Begin;
                ro_InterTW_Begin = ro_InterTW_End;
                ro_InterTW_End = SwapOhjs;
            }

            // Unlike AS1, the TWK consumer keeps m_sectionData1 even when the TWK line is looped
            // through.
            if (scTW != null)
            {
                ro_ConsumTWK = m_rc.setRaster_Consumer(m_iconType, Medium.TWK, 0, m_ConsumerAngle, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, connectH, true, this.m_sectionData1);
                bool bSpecialGenerate = false;

                // Hygiene handling matches AS1: with TWK already recorded the hygiene branch draws
                // everything, otherwise the raised pass is added and the normal path still runs.
                if (HygTest())
                {
                    // Wenn die TWK Leitung zum letzten Mal Vorkommen kann, zeichne den Abgang
                    if (hasMedium(m_lastMediumFlag, Medium.TWK))
                    {
                        ro_T = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, AngleToT, scTW.m_PosX, scTW.m_PosXIndex, true, hori_PosY, tw_posH, false);
                        m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                        bSpecialGenerate = true;
                        HelpString = "BuildHygObjectAbzweig_TW";
                        BuildHygObjectAbzweig_TW(ro_T, ro_ConsumTWK, ro_InterTW_End, scTW, connectH);
                    }
                    else
                    {
                        HelpString = "BuildHygPassAbove";
                        BuildHygPassAbove(m_rc, scTW);
                    }
                }

                // Tee or loop-through connects Begin, End and the consumer when no hygiene branch
                // did so.
                if (!bSpecialGenerate)
                {
                    if (TWDurchschleifTest())
                    {
                        HelpString = "BuildTWDurchschleif";
                        BuildTWDurchschleif(ro_InterTW_Begin, ro_InterTW_End, scTW, ro_ConsumTWK, connectH);
                    }
                    else
                    {
                        ro_T = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, AngleToT, scTW.m_PosX, scTW.m_PosXIndex, true, hori_PosY, tw_posH, false, "roT1X");
                        m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);
                        m_rc.connect(ro_T, ro_InterTW_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        m_rc.connect(ro_T, ro_ConsumTWK, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                }
            }
            else
                m_rc.connectWithSection(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

            // TWW and TWZ interfaces are created together because the NORMAL case connects both
            // runs to the same consumer column.
            ro_InterTW_Begin = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tww_posH, false, false);
            ro_InterTW_End = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tww_posH, false, false);

            // TWZ interfaces sit on level_TWZ_Conn and both face RECHTS.
            ro_InterTWZ_Begin = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, level_TWZ_Conn, false, false);
            ro_InterTWZ_End = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, hori_PosY, level_TWZ_Conn, false, false);

            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterTW_Begin;
                ro_InterTW_Begin = ro_InterTW_End;
                ro_InterTW_End = SwapOhjs;
            }

            // The TWZ pair is swapped separately from the TWW pair, with the same left-location
            // rule.
            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterTWZ_Begin;
                ro_InterTWZ_Begin = ro_InterTWZ_End;
                ro_InterTWZ_End = SwapOhjs;
            }

            // Without a TWW connection both runs go straight through; with one, only NORMAL and
            // LOOP draw anything. Any other connection kind leaves both runs unconnected, but
            // Assemble never calls AS2 with another kind.
            if (scTWW != null)
            {
                // zeichne T-Stück im Rohr
                if (m_CircObjectConnection == CircObjectConnection.NORMAL)
                {
                    // TWW tee at the consumer column, fed from Begin with m_sectionData2.
                    ro_T = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, AngleToT, scTWW.m_PosX, scTWW.m_PosXIndex, true, hori_PosY, tww_posH, false, "roT1A");
                    m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);

                    // zeichne Armatur im Zirkrohr
                    ro_Zirk = m_rc.setRaster_Armature(ImageSubType.TWW_AnbindungZirkulation, Medium.TWW, 0, Angle.UNTEN, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH + ZirkStep, true);
                    // The circulation armature placed on the line above sits at connectH +
                    // ZirkStep; this link from the tee carries m_sectionData1.
                    m_rc.connectWithSection(ro_T, ro_Zirk, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData1);

                    // zeichne Verbraucher-TWW des Temperierkonsumenten

                    ro_ConsumTWK = m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH, true, null);
                    m_rc.connect(ro_Zirk, ro_ConsumTWK, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // Verbinde das T mit dem K Rohr
                    m_rc.connect(ro_T, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // Zeichne Bögen im Zirk-Strang
                    ro_T = m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, AngleToT, scTWW.m_PosX, scTWW.m_PosXIndex + 1, true, hori_PosY, level_TWZ_Conn, false, "roT2A");
                    // TWZ tee one column beside the TWW tee, at PosXIndex + 1, so the TWZ drop
                    // does not overlap the TWW drop; it passes on from Begin to End.
                    m_rc.connectWithSection(ro_InterTWZ_Begin, ro_T, ImageSubType.TWZ_Rohr, Medium.TWZ, 0, this.m_sectionData2);
                    m_rc.connect(ro_T, ro_InterTWZ_End, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                    // The TWZ bend uses bogenAngle and sits on the same row as the armature,
                    // connectH + ZirkStep.
                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, bogenAngle, scTWW.m_PosX, scTWW.m_PosXIndex + 1, true, PosY.posBottom, connectH + ZirkStep, false, "roAng1");
                    m_rc.connectWithSection(ro_T, ro_bogen, ImageSubType.TWZ_Rohr, Medium.TWZ, 0, this.m_sectionData1);
                    // The TWZ armature end is placed in the consumer column and reached through
                    // the bend, closing the circulation loop from the consumer back into TWZ.
                    ro_Zirk = m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.UNTEN, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH + ZirkStep, true);

                    m_rc.connect(ro_bogen, ro_Zirk, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
                else if (m_CircObjectConnection == CircObjectConnection.LOOP)
                {
                    // durchschleifen des Rückflusses
                    Q_RasterObj_Base ro_InterTW_Itern_Begin;
                    // LOOP case: a TWW line with index 1 enters from one edge and ends in an
                    // armature end and an angle near posLeft, at level_TW_Conn.
                    Q_RasterObj_Base ro_Loop_Begin;
                    Q_RasterObj_Base ro_Loop_End;
                    // Right-located objects enter from posLeftMax with the loop start at column 3
                    // and an OBEN angle; any other location enters from posRightMax with the start
                    // at column 1 and a LINKS angle.
                    if (m_location == ObjectLocation.Right)
                    {
                        ro_InterTW_Itern_Begin = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, level_TW_Conn, false, false);
                        ro_Loop_Begin = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 3, true, hori_PosY, level_TW_Conn, true);
                        m_rc.connect(ro_InterTW_Itern_Begin, ro_Loop_Begin, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                        ro_Loop_End = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Winkel, Medium.TWW, 1, Angle.OBEN, PosX.posLeft, 2, true, hori_PosY, level_TW_Conn, true);
                    }
                    else
                    {
                        ro_InterTW_Itern_Begin = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRightMax, 0, true, hori_PosY, level_TW_Conn, false, false);
                        ro_Loop_Begin = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 1, true, hori_PosY, level_TW_Conn, true);
                        m_rc.connect(ro_InterTW_Itern_Begin, ro_Loop_Begin, ImageSubType.TWW_Rohr, Medium.TWW, 1);
                        ro_Loop_End = m_rc.setRaster_ArmatureEnd(ImageSubType.TWW_Winkel, Medium.TWW, 1, Angle.LINKS, PosX.posLeft, 2, true, hori_PosY, level_TW_Conn, true);
                    }

                    // A TWW bend at posLeft column 2, on the row connectH + ZirkStep, leads from
                    // the loop end down to the return tee row.
                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle.UNTEN, PosX.posLeft, 2, true, PosY.posBottom, connectH + ZirkStep, true, "roAng2-");
                    m_rc.connect(ro_bogen, ro_Loop_End, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // zeichne T-Stück im kalten Wasser
                    ro_T = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 0, AngleToT, scTWW.m_PosX, scTWW.m_PosXIndex, true, hori_PosY, tww_posH, false, "roT1B");
                    // The TWW tee placed on the line above is fed from Begin with m_sectionData2.
                    m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);

                    // zeichne TeeStück für Rücklauf
                    ro_ConsumTWK = m_rc.setRaster_T(m_propDataTW.m_TeeTWW, Medium.TWW, 0, Angle.UNTEN, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH + ZirkStep, true);
                    // ro_ConsumTWK holds the return tee here, using the tee image from m_TeeTWW,
                    // and is linked from the run tee with m_sectionData1.
                    m_rc.connectWithSection(ro_T, ro_ConsumTWK, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData1);

                    // zeichne Verbraucher-TWW des Temperierkonsumenten
                    ro_Zirk = m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH, true, null);
                    // The consumer sits one ZirkStep away from the return tee, at connectH itself.
                    m_rc.connect(ro_ConsumTWK, ro_Zirk, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // Verbinde das T mit dem K Rohr
                    m_rc.connect(ro_T, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // Verbinde Rückflussende mit Zirkulationsanschluß
                    m_rc.connect(ro_ConsumTWK, ro_bogen, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // Im Anzapfstrang nichts ändern
                    m_rc.connect(ro_InterTWZ_Begin, ro_InterTWZ_End, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
                }
            }
            else
            {
                // No TWW consumer: both TWW and TWZ go straight through without section data.
                m_rc.connect(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(ro_InterTWZ_Begin, ro_InterTWZ_End, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }

        /// <summary>
        /// Loop layout without circulation: the TWW run turns through three bends and a return tee
        /// around the consumer. Which column holds which bend depends on left or right location,
        /// while TWK and TWZ are drawn as in AS1.
        /// </summary>
        private void AS3()
        {
            // Rückfluß betrachten, keine Durchzirkulation, Verbraucher ist vorhanden
            HelpString = "AS3()";

            SymbolData sd = MyGlobals.g_SymbolData[(int)m_iconType];

            SymbolData.SymbolConnection scTW = sd.GetSymbolConnection(0);
            SymbolData.SymbolConnection scTWW = sd.GetSymbolConnection(1);

            if (scTW != null && hasFlag(Flag.flgFromAbove, scTW.m_ConFlag))
                if (m_propDataTW.m_Allocation == Allocation.allocTop)
                    m_ConsumerAngle = Angle.OBEN;
                else
                    m_ConsumerAngle = Angle.UNTEN;
            else
                m_ConsumerAngle = Angle.UNTEN;

            // Width rule as in AS2: 4 for FlatConnected with TWW recorded, otherwise 2.
            if (m_propDataTW.m_bCircType == CircType.FlatConnected && hasMedium(LastMediumFlag, Medium.TWW))
                setQuderMinWidths(sd.m_nSpaceLeft, sd.m_nSpaceRight, 4);
            else
                setQuderMinWidths(sd.m_nSpaceLeft, sd.m_nSpaceRight, 2);

            int connectH = calculateConnectionHeight(scTW, scTWW);

            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(this.m_nQuaderHeight, this.m_nWidthL, this.m_nWidthR);
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            Q_RasterObj_Base ro_T;
            Q_RasterObj_Base ro_ConsumTW;
            Q_RasterObj_Base ro_ConsumTWW;
            Q_RasterObj_Base ro_bogen;
            Q_RasterObj_Base ro_bogenEnd;
            Q_RasterObj_Base ro_InterTW_Begin;
            Q_RasterObj_Base ro_InterTW_End;
            Q_RasterObj_Base SwapOhjs;

            PosY hori_PosY;
            int tw_posH, tww_posH, level_TW_Conn, level_TWZ_Conn, index_TWZ;

            m_propDataTW.CalcOutLetPosition(out hori_PosY, out tww_posH, out tw_posH, out level_TW_Conn, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);

            int ZirkStep;
            Angle Angle3;
            Angle Angle2;
            Angle Angle1;

            Angle Angle3L;
            Angle Angle2L;
            Angle Angle1L;

            Angle AngleToT;

            // allocBottom: all bend angles, rows and the step come from the SetPropData defaults.
            if (m_propDataTW.m_Allocation == Allocation.allocBottom)
            {
                hori_PosY = m_posT;
                tww_posH = m_posHeightTWW;
                tw_posH = m_posHeightTWK;
                level_TWZ_Conn = m_posHeightTWZ;
                AngleToT = m_AngleT;
                Angle3 = m_Angle3;
                Angle2 = m_Angle2;
                Angle1 = m_Angle1;
                Angle3L = m_Angle3L;
                Angle2L = m_Angle2L;
                Angle1L = m_Angle1L;
                ZirkStep = m_ZirkStep;
            }
            else
            {
                // allocTop: the bends are LINKS, UNTEN and OBEN for both sides, TWW is one row
                // less than TWK, and the step is +1.
                tww_posH = tw_posH - 1;
                level_TWZ_Conn = CalcPosHeightTWZ_Top(1);
                AngleToT = Angle.RECHTS;
                Angle3 = Angle.LINKS;
                Angle2 = Angle.UNTEN;
                Angle1 = Angle.OBEN;
                Angle3L = Angle.LINKS;
                Angle2L = Angle.UNTEN;
                Angle1L = Angle.OBEN;
                ZirkStep = 1;
            }

            // TWK run as in AS1, but the consumer never carries section data.
            ro_InterTW_Begin = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tw_posH, false, false);
            ro_InterTW_End = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 0, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tw_posH, false, false);

            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterTW_Begin;
                ro_InterTW_Begin = ro_InterTW_End;
                ro_InterTW_End = SwapOhjs;
            }

            // With a TW connection the consumer is placed first so the hygiene, loop-through or
            // tee branch can connect to it.
            if (scTW != null)
            {
                ro_ConsumTW = m_rc.setRaster_Consumer(m_iconType, Medium.TWK, 0, m_ConsumerAngle, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, connectH, true, null);
                bool bSpecialGenerate = false;

                if (HygTest())
                {
                    // Wenn die TWK Leitung zum letzten Mal Vorkommen kann, zeichne den Abgang
                    if (hasMedium(m_lastMediumFlag, Medium.TWK))
                    {
                        ro_T = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, AngleToT, scTW.m_PosX, scTW.m_PosXIndex, true, hori_PosY, tw_posH, false);
                        m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                        bSpecialGenerate = true;
                        HelpString = "BuildHygObjectAbzweig_TW";
                        BuildHygObjectAbzweig_TW(ro_T, ro_ConsumTW, ro_InterTW_End, scTW, connectH);
                    }
                    else
                    {
                        HelpString = "BuildHygPassAbove";
                        BuildHygPassAbove(m_rc, scTW);
                    }
                }

                // No hygiene branch was drawn, so the loop-through or the plain tee links Begin,
                // consumer and End.
                if (!bSpecialGenerate)
                {
                    if (TWDurchschleifTest())
                    {
                        HelpString = "BuildTWDurchschleif";
                        BuildTWDurchschleif(ro_InterTW_Begin, ro_InterTW_End, scTW, ro_ConsumTW, connectH);
                    }
                    else
                    {
                        ro_T = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 0, AngleToT, scTW.m_PosX, scTW.m_PosXIndex, true, hori_PosY, tw_posH, false);
                        m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);
                        m_rc.connect(ro_T, ro_ConsumTW, ImageSubType.TW_Rohr, Medium.TWK, 0);
                        m_rc.connect(ro_T, ro_InterTW_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    }
                }
            }
            else
            {
                // Without a TW connection the straight TWK run is drawn first and the hygiene pass
                // after it.
                m_rc.connectWithSection(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                if (HygTest())
                    BuildHygPassAbove(m_rc, scTW);
            }

            // The TWW pair is not swapped when a TWW connection exists; the left branch starts
            // from End instead, and only the no-consumer case swaps.
            ro_InterTW_Begin = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tww_posH, false, false);
            ro_InterTW_End = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 0, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tww_posH, false, false);

            if (scTWW != null)
            {
                // zeichne T-Stück im Rohr
                if (m_location == ObjectLocation.Right)
                {
                    // Right side: the run enters at Begin and turns down at PosXIndex + 1, crosses
                    // to the return tee at the consumer column and rises back to the run.
                    HelpString = "Durschleifen_TWW_rechts";

                    // First bend on the TWW row one column beside the consumer, receiving
                    // m_sectionData2 from Begin.
                    ro_T = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle1, scTWW.m_PosX, scTWW.m_PosXIndex + 1, true, hori_PosY, tww_posH, false, "roAng1");
                    m_rc.connectWithSection(ro_InterTW_Begin, ro_T, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);

                    // Second bend in the same column, on the row connectH + ZirkStep: with
                    // connectH 3 on allocBottom, row 2.
                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle2, scTWW.m_PosX, scTWW.m_PosXIndex + 1, true, PosY.posBottom, connectH + ZirkStep, false, "roAng2");
                    m_rc.connect(ro_T, ro_bogen, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // Return tee at the consumer column on the same row as the second bend, using
                    // m_TeeTWW; ro_ConsumTW is reused for a TWW part here.
                    ro_ConsumTW = m_rc.setRaster_T(m_propDataTW.m_TeeTWW, Medium.TWW, 0, Angle.UNTEN, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH + ZirkStep, false);
                    m_rc.connect(ro_bogen, ro_ConsumTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The consumer sits one step away from the tee, at connectH.
                    ro_ConsumTWW = m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH, true, null);
                    m_rc.connect(ro_ConsumTW, ro_ConsumTWW, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The third bend sits back on the TWW row in the consumer column and continues
                    // to End, so the run stays unbroken.
                    ro_InterTW_Begin = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle3, scTWW.m_PosX, scTWW.m_PosXIndex, true, hori_PosY, tww_posH, false, "roAng3");
                    m_rc.connect(ro_ConsumTW, ro_InterTW_Begin, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    m_rc.connect(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
                else if (m_location == ObjectLocation.Left)
                {
                    // Left side mirrors the path: it starts from End, which is the right edge
                    // since nothing was swapped, and finishes at Begin.
                    HelpString = "Durschleifen_TWW_links";
                    ro_bogenEnd = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle3L, scTWW.m_PosX, scTWW.m_PosXIndex, true, hori_PosY, tww_posH, false, "roAng3");
                    m_rc.connectWithSection(ro_InterTW_End, ro_bogenEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);

                    // Return tee below the consumer-column bend, at connectH + ZirkStep.
                    ro_T = m_rc.setRaster_T(m_propDataTW.m_TeeTWW, Medium.TWW, 0, Angle.UNTEN, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH + ZirkStep, false);
                    m_rc.connect(ro_bogenEnd, ro_T, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    ro_ConsumTW = m_rc.setRaster_Consumer(m_iconType, Medium.TWW, 0, m_ConsumerAngle, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, connectH, true, null);
                    m_rc.connect(ro_T, ro_ConsumTW, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    // The loop leaves the tee toward PosXIndex + 1 and climbs back to the TWW row
                    // before reaching Begin.
                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle2L, scTWW.m_PosX, scTWW.m_PosXIndex + 1, true, PosY.posBottom, connectH + ZirkStep, false, "roAng2");
                    m_rc.connect(ro_T, ro_bogen, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                    ro_bogenEnd = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 0, Angle1L, scTWW.m_PosX, scTWW.m_PosXIndex + 1, true, hori_PosY, tww_posH, false, "roAng1");
                    m_rc.connect(ro_bogen, ro_bogenEnd, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                    m_rc.connect(ro_bogenEnd, ro_InterTW_Begin, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                }
            }
            else
            {
                // No TWW consumer: the usual swap, then a straight TWW run with m_sectionData2.
                if (m_location == ObjectLocation.Left)
                {
                    SwapOhjs = ro_InterTW_Begin;
                    ro_InterTW_Begin = ro_InterTW_End;
                    ro_InterTW_End = SwapOhjs;
                }

                m_rc.connectWithSection(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 0, this.m_sectionData2);
            }

            // falls angebunden sind dann muss der Rücklauf auch angeschlossen werden
            if (m_propDataTW.m_bCircType == CircType.UseCircTWW || m_propDataTW.m_bCircType == CircType.UseCircTWW_IL)
            {
                // Objects tied to UseCircTWW types also get the raised TWW pass;
                // BuildHygPassAboveTWW does not read scTWW, so a null connection reaches no
                // dereference.
                HelpString = "BuildHygPassAboveTWW";
                BuildHygPassAboveTWW(m_rc, scTWW);
            }

            // LOOP adds a straight TWW line with index 1 on level_TW_Conn, as in AS1.
            if (m_CircObjectConnection == CircObjectConnection.LOOP)
            {
                // durchschleifen des Rückflusses
                ro_InterTW_Begin = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, level_TW_Conn, false, false);
                ro_InterTW_End = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, level_TW_Conn, false, false);

                if (m_location == ObjectLocation.Left)
                {
                    SwapOhjs = ro_InterTW_Begin;
                    ro_InterTW_Begin = ro_InterTW_End;
                    ro_InterTW_End = SwapOhjs;
                }

                m_rc.connect(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TWW_Rohr, Medium.TWW, 1);
            }

            // TWZ always passes straight through in AS3.
            ro_InterTW_Begin = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, level_TWZ_Conn, false, false);
            ro_InterTW_End = m_rc.setRaster_Interface(ImageSubType.TWZ_Rohr, Medium.TWZ, 0, Angle.RECHTS, PosX.posRightMax, 0, true, hori_PosY, level_TWZ_Conn, false, false);

            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterTW_Begin;
                ro_InterTW_Begin = ro_InterTW_End;
                ro_InterTW_End = SwapOhjs;
            }

            m_rc.connectWithSection(ro_InterTW_Begin, ro_InterTW_End, ImageSubType.TWZ_Rohr, Medium.TWZ, 0, this.m_sectionData2);
        }

        /// <summary>
        /// Draws a straight TWK line with index 1 across the object, raised by a hygiene offset; it
        /// does not read scTW. Positions come fresh from CalcOutLetPosition, not from the
        /// allocBottom defaults.
        /// </summary>
        private void BuildHygPassAbove(Q_RasterContainer rc, SymbolData.SymbolConnection scTW)
        {
            // TWK von Links nach recht sofern das nicht die letze Instanz ist
            Q_RasterObj_Base ro_InterL, ro_InterR, SwapOhjs;

            PosY hori_PosY;
            int tw_posH, tww_posH, level_TW_Conn, level_TWZ_Conn, index_TWZ;

            // The out arguments here fill tw_posH from the second position, so the row comes from
            // this call alone.
            m_propDataTW.CalcOutLetPosition(out hori_PosY, out tw_posH, out tww_posH, out level_TW_Conn, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);

            int level_TW_Diff, level_TWW_Diff;
            // Gives two offsets for the TW hygiene flag: left-located objects use level_TW_Diff
            // and all others level_TWW_Diff.
            m_propDataTW.CalcHygOutLetDiffTW(m_hygFlagTW, out level_TW_Diff, out level_TWW_Diff);

            // Example: tw_posH 2 with level_TW_Diff 3 places the left-side line on row 5.
            if (m_location == ObjectLocation.Left)
            {
                ro_InterL = rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tw_posH + level_TW_Diff, false, false);
                ro_InterR = rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tw_posH + level_TW_Diff, false, false);
            }
            else
            {
                ro_InterL = rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tw_posH + level_TWW_Diff, false, false);
                ro_InterR = rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tw_posH + level_TWW_Diff, false, false);
            }

            // Swapping for left location keeps the connect direction consistent with the main
            // runs.
            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterL;
                ro_InterL = ro_InterR;
                ro_InterR = SwapOhjs;
            }

            rc.connect(ro_InterL, ro_InterR, ImageSubType.TW_Rohr, Medium.TWK, 1);
        }

        /// <summary>
        /// TWW counterpart of BuildHygPassAbove: a straight index 1 TWW line raised by an offset
        /// from CalcHygOutLetDiffTWW, which also takes the allocation. It does not read scTWW.
        /// </summary>
        private void BuildHygPassAboveTWW(Q_RasterContainer rc, SymbolData.SymbolConnection scTWW)
        {
            // TWW von Links nach recht sofern das nicht die letze Instanz ist
            Q_RasterObj_Base ro_InterL, ro_InterR, SwapOhjs;

            PosY hori_PosY;
            int tw_posH, tww_posH, level_TW_Conn, level_TWZ_Conn, index_TWZ;

            m_propDataTW.CalcOutLetPosition(out hori_PosY, out tw_posH, out level_TW_Conn, out tww_posH, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);

            int level_TWW_Diff, level_TWZ_Diff;
            // Left-located objects add level_TWW_Diff and all others level_TWZ_Diff to tww_posH.
            m_propDataTW.CalcHygOutLetDiffTWW(m_hygFlagTWW, out level_TWW_Diff, out level_TWZ_Diff, m_propDataTW.m_Allocation);

            // The row comes from the position filled by the fourth out argument of
            // CalcOutLetPosition.
            if (m_location == ObjectLocation.Left)
            {
                ro_InterL = rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tww_posH + level_TWW_Diff, false, false);
                ro_InterR = rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tww_posH + level_TWW_Diff, false, false);
            }
            else
            {
                ro_InterL = rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tww_posH + level_TWZ_Diff, false, false);
                ro_InterR = rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.LINKS, PosX.posRightMax, 0, true, hori_PosY, tww_posH + level_TWZ_Diff, false, false);
            }

            if (m_location == ObjectLocation.Left)
            {
                SwapOhjs = ro_InterL;
                ro_InterL = ro_InterR;
                ro_InterR = SwapOhjs;
            }

            rc.connect(ro_InterL, ro_InterR, ImageSubType.TWW_Rohr, Medium.TWW, 1);
        }

        /// <summary>
        /// Hygiene branch on the TWK line: the run tee splits toward End and down through an
        /// armature to the consumer, and a second TWK line with index 1 comes in from the edge and
        /// ends in a tee at the same height.
        /// </summary>
        private void BuildHygObjectAbzweig_TW(Q_RasterObj_Base roT1, Q_RasterObj_Base roConsum, Q_RasterObj_Base roInterR, SymbolData.SymbolConnection scTW, int nConnectHeight)
        {
            // der Hygieneanschlu kommt am KW-Rohr an. er ist TWK, befindet sich im eigenen schema
            // das KW-Rohr wird unterbrochen, vom T Stück geht ein Rohr nach rechts und eins nach unten. 
            Q_RasterObj_Base ro_Bo, ro_HygT, ro_Inter1, ro_T;
            int ct;

            // The branch row is one under the connection height on allocBottom and one over it
            // otherwise: connectH 3 gives row 2 or 4.
            if (m_propDataTW.m_Allocation == Allocation.allocBottom)
                ct = -1;
            else
                ct = 1;

            // Armature in the consumer column between the run tee and the consumer, facing OBEN.
            ro_HygT = m_rc.setRaster_Armature(ImageSubType.TW_Abzweig, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, nConnectHeight + ct, true, "roT2");
            m_rc.connect(roT1, ro_HygT, ImageSubType.TW_Rohr, Medium.TWK, 0);
            m_rc.connect(roT1, roInterR, ImageSubType.TW_Rohr, Medium.TWK, 0);
            m_rc.connect(ro_HygT, roConsum, ImageSubType.TW_Rohr, Medium.TWK, 0);


            PosY hori_PosY;
            int tw_posH, tww_posH, level_TW_Conn, level_TWZ_Conn, index_TWZ;

            // Positions are recomputed here because the caller's rows may have been replaced by
            // the allocBottom defaults.
            m_propDataTW.CalcOutLetPosition(out hori_PosY, out tw_posH, out tww_posH, out level_TW_Conn, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);

            int level_TW_Diff, level_TWW_Diff;
            m_propDataTW.CalcHygOutLetDiffTW(m_hygFlagTW, out level_TW_Diff, out level_TWW_Diff);

            // Left-located objects enter the hygiene line from posRightMax with level_TW_Diff,
            // others from posLeftMax with level_TWW_Diff; both meet a tee at posRight column 2.
            if (m_location == ObjectLocation.Left)
            {
                ro_Inter1 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.RECHTS, PosX.posRightMax, 0, true, hori_PosY, tw_posH + level_TW_Diff, false, false, "roInterOben");
                ro_T = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 1, Angle.RECHTS, PosX.posRight, 2, true, hori_PosY, tw_posH + level_TW_Diff, false, "roT_ZD");
            }
            else
            {
                ro_Inter1 = m_rc.setRaster_Interface(ImageSubType.TW_Rohr, Medium.TWK, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tw_posH + level_TWW_Diff, false, false, "roInterOben");
                ro_T = m_rc.setRaster_T(ImageSubType.TW_Abzweig, Medium.TWK, 1, Angle.RECHTS, PosX.posRight, 2, true, hori_PosY, tw_posH + level_TWW_Diff, false, "roT_ZD");
            }
            m_rc.connect(ro_Inter1, ro_T, ImageSubType.TW_Rohr, Medium.TWK, 1);

            // Bend at posRight column 2 down to the branch row connectH + ct.
            ro_Bo = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 1, Angle.RECHTS, PosX.posRight, 2, true, PosY.posBottom, nConnectHeight + ct, true, "roAng1");
            m_rc.connect(ro_T, ro_Bo, ImageSubType.TW_Rohr, Medium.TWK, 1);

            // The hygiene line ends at posCenter in an armature end drawn with m_TeeTW, on the
            // same row as the consumer-side armature.
            ro_HygT = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_TeeTW, Medium.TWK, 1, Angle.OBEN, PosX.posCenter, 0, true, PosY.posBottom, nConnectHeight + ct, true, "roT2");
            m_rc.connect(ro_Bo, ro_HygT, ImageSubType.TW_Rohr, Medium.TWK, 1);
        }

        /// <summary>
        /// TWW hygiene branch: the run tee goes to End and down through an armature to the
        /// consumer, and an index 1 TWW line enters, drops at posLeft column 2 and ends in an
        /// m_TeeTWW armature end at posLeft column 1.
        /// </summary>
        private void BuildHygObjectAbzweig_TWW(Q_RasterObj_Base roT1, Q_RasterObj_Base roConsum, Q_RasterObj_Base roInterR, SymbolData.SymbolConnection scTWW, int nConnectHeight)
        {
            // der Hygieneanschlu kommt am WW-Rohr an. er ist TWW, befindet sich im eigenen schema, das Mitttelclapnetz besteht in diesem Fall aus nur einem Geschoss
            // das WW-Rohr wird unterbrochen, vom T Stück geht ein Rohr nach linkts und eins nach unten. 
            Q_RasterObj_Base ro_Bo1, ro_HygT, ro_InterOben, ro_Inter1;
            int TWW_Diff, TWZ_Diff;

            PosY hori_PosY;
            int tw_posH, tww_posH, level_TW_Conn, level_TWZ_Conn, index_TWZ;

            m_propDataTW.CalcOutLetPosition(out hori_PosY, out tw_posH, out level_TW_Conn, out tww_posH, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);

            m_propDataTW.CalcHygOutLetDiffTWW(m_hygFlagTWW, out TWW_Diff, out TWZ_Diff, m_propDataTW.m_Allocation);

            // The two allocation branches differ only in the branch row: nConnectHeight - 1 on
            // allocBottom and nConnectHeight + 1 otherwise, so height 3 gives row 2 or 4.
            if (m_propDataTW.m_Allocation == Allocation.allocBottom)
            {
                // der Hygieneanschlu kommt am WW-Rohr an
                ro_HygT = m_rc.setRaster_Armature(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.UNTEN, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, nConnectHeight - 1, true, "roT2_A");
                // The armature placed on the line above joins the run tee to the consumer; the tee
                // also continues to roInterR.
                m_rc.connect(roT1, ro_HygT, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(roT1, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(ro_HygT, roConsum, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                // Left-located objects enter from posRightMax and add TWW_Diff; others enter from
                // posLeftMax and add TWZ_Diff.
                if (m_location == ObjectLocation.Left)
                {
                    ro_InterOben = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRightMax, 0, true, hori_PosY, tww_posH + TWW_Diff, false, false, "roInterOben");
                    ro_Inter1 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 2, true, hori_PosY, tww_posH + TWW_Diff, false, "roT_ZD");
                }
                else
                {
                    ro_InterOben = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tww_posH + TWZ_Diff, false, false, "roInterOben");
                    ro_Inter1 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 2, true, hori_PosY, tww_posH + TWZ_Diff, false, "roT_ZD");
                }
                m_rc.connect(ro_InterOben, ro_Inter1, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                // The bend at posLeft column 2 brings the hygiene line down to the branch row.
                ro_Bo1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 1, Angle.UNTEN, PosX.posLeft, 2, true, PosY.posBottom, nConnectHeight - 1, true, "roAng1");
                m_rc.connect(ro_Inter1, ro_Bo1, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                // The index 1 line ends at posLeft column 1 in an armature end drawn with
                // m_TeeTWW.
                ro_HygT = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_TeeTWW, Medium.TWW, 1, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, nConnectHeight - 1, true, "roT2B");
                m_rc.connect(ro_Bo1, ro_HygT, ImageSubType.TWW_Rohr, Medium.TWW, 1);
            }
            else
            {
                // der Hygieneanschlu kommt am WW-Rohr an
                ro_HygT = m_rc.setRaster_Armature(ImageSubType.TWW_Abzweig, Medium.TWW, 0, Angle.UNTEN, scTWW.m_PosX, scTWW.m_PosXIndex, true, PosY.posBottom, nConnectHeight + 1, true, "roT2_B");
                // Same links as the allocBottom branch, with the armature one row above the
                // connection height.
                m_rc.connect(roT1, ro_HygT, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(roT1, roInterR, ImageSubType.TWW_Rohr, Medium.TWW, 0);
                m_rc.connect(ro_HygT, roConsum, ImageSubType.TWW_Rohr, Medium.TWW, 0);

                if (m_location == ObjectLocation.Left)
                {
                    ro_InterOben = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posRightMax, 0, true, hori_PosY, tww_posH + TWW_Diff, false, false, "roInterOben");
                    ro_Inter1 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 2, true, hori_PosY, tww_posH + TWW_Diff, false, "roT_ZD");
                }
                else
                {
                    ro_InterOben = m_rc.setRaster_Interface(ImageSubType.TWW_Rohr, Medium.TWW, 1, Angle.RECHTS, PosX.posLeftMax, 0, true, hori_PosY, tww_posH + TWZ_Diff, false, false, "roInterOben");
                    ro_Inter1 = m_rc.setRaster_T(ImageSubType.TWW_Abzweig, Medium.TWW, 1, Angle.RECHTS, PosX.posLeft, 2, true, hori_PosY, tww_posH + TWZ_Diff, false, "roT_ZD");
                }
                m_rc.connect(ro_InterOben, ro_Inter1, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                ro_Bo1 = m_rc.setRaster_Angle(ImageSubType.TWW_Winkel, Medium.TWW, 1, Angle.UNTEN, PosX.posLeft, 2, true, PosY.posBottom, nConnectHeight + 1, true, "roAng1");
                m_rc.connect(ro_Inter1, ro_Bo1, ImageSubType.TWW_Rohr, Medium.TWW, 1);

                ro_HygT = m_rc.setRaster_ArmatureEnd(m_propDataTW.m_TeeTWW, Medium.TWW, 1, Angle.UNTEN, PosX.posLeft, 1, true, PosY.posBottom, nConnectHeight + 1, true, "roT2_B");
                m_rc.connect(ro_Bo1, ro_HygT, ImageSubType.TWW_Rohr, Medium.TWW, 1);
            }
        }

        /// <summary>
        /// Loops the TWK line through the consumer by diverting the run down to a tee next to the
        /// consumer and back up, so the consumer sits in the flow. Right and other locations and
        /// the two allocations give four shapes; an allocation other than allocBottom or allocTop
        /// draws nothing and leaves Begin and End unconnected.
        /// </summary>
        private void BuildTWDurchschleif(Q_RasterObj_Base roInterTWK_Begin, Q_RasterObj_Base roInterTWK_End, SymbolData.SymbolConnection scTW, Q_RasterObj_Base roConsum, int nConnectionHeight)
        {
            Q_RasterObj_Base ro_bogen;
            Q_RasterObj_Base ro_curveT;
            Q_RasterObj_Base ro_twkT;

            // es muss durchgeschleift werden
            if (m_location == ObjectLocation.Right)
            {
                // Right and allocBottom: a U shape from the consumer column down to the tee on row
                // connectH + m_ZirkStep (3 - 1 = 2), across to posRight column 1 and back up to
                // the TWK row.
                if (m_propDataTW.m_Allocation == Allocation.allocBottom)
                {
                    //U-förmige Verlegung im Schema
                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, scTW.m_PosX, scTW.m_PosXIndex, true, this.m_posT, this.m_posHeightTWK, false, "roAng1");
                    m_rc.connectWithSection(roInterTWK_Begin, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                    // The tee uses the m_TeeTW image; the consumer hangs from it, and the return
                    // leg has no section data.
                    ro_twkT = m_rc.setRaster_T(m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, nConnectionHeight + m_ZirkStep, false, "roT2_Btm");
                    m_rc.connect(ro_bogen, ro_twkT, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(ro_twkT, roConsum, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    // Return leg bend at posRight column 1, then up to row m_posHeightTWK before
                    // reaching End.
                    ro_curveT = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posBottom, nConnectionHeight + m_ZirkStep, false, "roAng2");
                    m_rc.connectWithSection(ro_twkT, ro_curveT, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, m_posHeightTWK, false, "roAng3");
                    m_rc.connectWithSection(ro_curveT, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                    m_rc.connect(ro_bogen, roInterTWK_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    return;
                }
                else if (m_propDataTW.m_Allocation == Allocation.allocTop)
                {
                    // S-förmig der Zirkulationsanschluß des TWK-Konsumenten
                    PosY hori_PosY;
                    int tw_posH, tww_posH, level_TW_Conn, level_TWZ_Conn, index_TWZ;

                    // allocTop takes its rows from CalcOutLetPosition rather than the allocBottom
                    // fields.
                    m_propDataTW.CalcOutLetPosition(out hori_PosY, out tww_posH, out tw_posH, out level_TW_Conn, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);

                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, hori_PosY, tw_posH, false, "roAng1");
                    m_rc.connectWithSection(roInterTWK_Begin, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                    // Tee on row connectH + 1 for the S shape, then across to posRight column 1
                    // and back to the run row.
                    ro_twkT = m_rc.setRaster_T(m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, nConnectionHeight + 1, false, "roT2_Top");
                    m_rc.connect(ro_bogen, ro_twkT, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(ro_twkT, roConsum, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    ro_curveT = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, nConnectionHeight + 1, false, "roAng2");
                    m_rc.connectWithSection(ro_twkT, ro_curveT, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 1, true, hori_PosY, tw_posH, false, "roAng3");
                    m_rc.connectWithSection(ro_curveT, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                    m_rc.connect(ro_bogen, roInterTWK_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    return;
                }
            }
            else
            {
                // Left and allocBottom: the U starts at posRight column 1, which Begin reaches
                // after the swap, goes down to the tee row, through the tee at the consumer column
                // and back up in that column to End.
                if (m_propDataTW.m_Allocation == Allocation.allocBottom)
                {
                    //U-förmige Verlegung im Schema
                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, this.m_posT, this.m_posHeightTWK, false, "roAng1");
                    m_rc.connectWithSection(roInterTWK_Begin, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                    ro_curveT = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posBottom, nConnectionHeight + m_ZirkStep, false, "roAng2");
                    m_rc.connectWithSection(ro_bogen, ro_curveT, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                    ro_twkT = m_rc.setRaster_T(m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, nConnectionHeight + m_ZirkStep, false);
                    m_rc.connect(ro_curveT, ro_twkT, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(ro_twkT, roConsum, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, m_posHeightTWK, false, "roAng3");
                    m_rc.connectWithSection(ro_twkT, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                    m_rc.connect(ro_bogen, roInterTWK_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    return;
                }
                else if (m_propDataTW.m_Allocation == Allocation.allocTop)
                {
                    // S-förmig der Zirkulationsanschluß des TWK-Konsumenten
                    PosY hori_PosY;
                    int tw_posH, tww_posH, level_TW_Conn, level_TWZ_Conn, index_TWZ;

                    m_propDataTW.CalcOutLetPosition(out hori_PosY, out tww_posH, out tw_posH, out level_TW_Conn, out level_TWZ_Conn, out index_TWZ, m_hygFlagTW, m_hygFlagTWW);

                    // Left and allocTop: the first link carries no section, and m_sectionData2
                    // goes on the descending leg to the tee row instead.
                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.LINKS, PosX.posRight, 1, true, hori_PosY, tw_posH, false, "roAng1");
                    m_rc.connectWithSection(roInterTWK_Begin, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                    ro_curveT = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, PosX.posRight, 1, true, PosY.posBottom, nConnectionHeight + 1, false, "roAng2");
                    // The tee row here is connectH + 1, one above the consumer.
                    m_rc.connectWithSection(ro_bogen, ro_curveT, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                    ro_twkT = m_rc.setRaster_T(m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, nConnectionHeight + 1, false);
                    m_rc.connect(ro_curveT, ro_twkT, ImageSubType.TW_Rohr, Medium.TWK, 0);
                    m_rc.connect(ro_twkT, roConsum, ImageSubType.TW_Rohr, Medium.TWK, 0);

                    ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, hori_PosY, tw_posH, false, "roAng3");
                    m_rc.connectWithSection(ro_twkT, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                    m_rc.connect(ro_bogen, roInterTWK_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
                }
            }
        }

        /// <summary>
        /// Same loop-through shape as the allocBottom branches of BuildTWDurchschleif, but without
        /// checking the allocation: m_posT, m_posHeightTWK and m_ZirkStep are used in every case.
        /// </summary>
        private void BuildTWWDurchschleif(Q_RasterObj_Base roInterTWK_Begin, Q_RasterObj_Base roInterTWK_End, SymbolData.SymbolConnection scTW, Q_RasterObj_Base roConsum, int nConnectionHeight)
        {
            Q_RasterObj_Base ro_bogen;
            Q_RasterObj_Base ro_curveT;
            Q_RasterObj_Base ro_twkT;

            // es muss durchgeschleift werden
            if (m_location == ObjectLocation.Right)
            {
                // Right location: down at the symbol column, through the tee at connectH +
                // m_ZirkStep, over to posRight column 1 and back up to End.
                ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, scTW.m_PosX, scTW.m_PosXIndex, true, this.m_posT, this.m_posHeightTWK, false, "roAng1");
                m_rc.connectWithSection(roInterTWK_Begin, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                ro_twkT = m_rc.setRaster_T(m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, nConnectionHeight + m_ZirkStep, false);
                m_rc.connect(ro_bogen, ro_twkT, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(ro_twkT, roConsum, ImageSubType.TW_Rohr, Medium.TWK, 0);

                ro_curveT = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posBottom, nConnectionHeight + m_ZirkStep, false, "roAng2");
                m_rc.connectWithSection(ro_twkT, ro_curveT, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, PosY.posBottom, m_posHeightTWK, false, "roAng3");
                m_rc.connectWithSection(ro_curveT, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                m_rc.connect(ro_bogen, roInterTWK_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
            else
            {
                // Any other location: the loop starts at posRight column 1 and returns up the
                // symbol column to End.
                ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.UNTEN, PosX.posRight, 1, true, this.m_posT, this.m_posHeightTWK, false, "roAng1");
                m_rc.connectWithSection(roInterTWK_Begin, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, this.m_sectionData2);

                ro_curveT = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.OBEN, PosX.posRight, 1, true, PosY.posBottom, nConnectionHeight + m_ZirkStep, false, "roAng2");
                m_rc.connectWithSection(ro_bogen, ro_curveT, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                ro_twkT = m_rc.setRaster_T(m_propDataTW.m_TeeTW, Medium.TWK, 0, Angle.OBEN, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, nConnectionHeight + m_ZirkStep, false);
                m_rc.connect(ro_curveT, ro_twkT, ImageSubType.TW_Rohr, Medium.TWK, 0);
                m_rc.connect(ro_twkT, roConsum, ImageSubType.TW_Rohr, Medium.TWK, 0);

                ro_bogen = m_rc.setRaster_Angle(ImageSubType.TW_Winkel, Medium.TWK, 0, Angle.RECHTS, scTW.m_PosX, scTW.m_PosXIndex, true, PosY.posBottom, m_posHeightTWK, false, "roAng3");
                m_rc.connectWithSection(ro_twkT, ro_bogen, ImageSubType.TW_Rohr, Medium.TWK, 0, null);

                m_rc.connect(ro_bogen, roInterTWK_End, ImageSubType.TW_Rohr, Medium.TWK, 0);
            }
        }

        /// <summary>
        /// False once TWK is recorded in m_lastMediumFlag, whatever the loop flag; otherwise it
        /// follows m_bTW_Loop.
        /// </summary>
        private bool TWDurchschleifTest()
        {
            // wenn die aktuelle TW-Leitung schon auftauchte kann nicht mehr durchgeschleift werden
            if (hasMedium(m_lastMediumFlag, Medium.TWK))
                return false;
            // Der Konsument will durchgeschleift werden
            if (m_propDataTW.m_bTW_Loop)
                return true;

            return false;
        }

        /// <summary>
        /// TWW counterpart: false once TWW is recorded, otherwise it follows m_bTWW_Loop.
        /// </summary>
        private bool TWWDurchschleifTest()
        {
            // wenn die aktuelle TW-Leitung schon auftaucht kann nicht mehr durchgeschleift werden
            if (hasMedium(m_lastMediumFlag, Medium.TWW))
                return false;

            // Der Konsument will durchgeschleift werden
            if (m_propDataTW.m_bTWW_Loop)
                return true;

            return false;
        }

        /// <summary>
        /// Only the TW hygiene flag is checked: NONE gives false, and any other value gives true
        /// unless the location excludes it.
        /// </summary>
        private bool HygTest()
        {
            // sind hygienespülungen vorhanden ?

            if (m_hygFlagTW != Hyg.NONE)
            {
                // Left-located objects skip LRR_S, L_S and LRM_S: LRR_S gives false on the left
                // but true on the right.
                if (m_location == ObjectLocation.Left)
                {
                    switch (m_hygFlagTW)
                    {
                        case Hyg.LRR_S:
                            return false;
                        case Hyg.L_S:
                            return false;
                        case Hyg.LRM_S:
                            return false;
                    }
                }
                else
                {
                    // Any location other than Left skips LRL_S, R_S and LRM_S, so LRM_S is false
                    // on both sides.
                    switch (m_hygFlagTW)
                    {
                        case Hyg.LRL_S:
                            return false;
                        case Hyg.R_S:
                            return false;
                        case Hyg.LRM_S:
                            return false;
                    }
                }

                // Every hygiene flag not listed for this side draws hygiene parts.
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns Preset unless the TW hygiene flag is LRL, LRL_S, LRR, LRR_S or LRM_S, which give
        /// 0. AS2 and AS3 pass 1, so the allocTop TWZ row is 1 or 0, and LRM without _S keeps 1.
        /// </summary>
        private int CalcPosHeightTWZ_Top(int Preset)
        {
            if (m_hygFlagTW == Hyg.LRL || m_hygFlagTW == Hyg.LRL_S)
                Preset = 0;
            else if (m_hygFlagTW == Hyg.LRR || m_hygFlagTW == Hyg.LRR_S)
                Preset = 0;
            else if (m_hygFlagTW == Hyg.LRM_S)
                Preset = 0;

            return Preset;
        }
    }
}
