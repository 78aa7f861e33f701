/*
 * Builds the schematic block for a tee branch in a pipe run. Quader_Branch is the common base: its
 * own Assemble places nothing and reports success, it reports type 'T', and its tooltip adds the
 * m_bLast flag. The three subclasses each take their own wizard property data through SetPropData
 * and read it in Assemble, so SetPropData must be called first. Assemble runs TestAssemble, picks
 * a layout from the allocation, and fills a new Q_RasterContainer: a background ceiling line, a
 * horizontal pipe with interfaces at both outer edges, a T fitting, and a third leg off the T.
 * When m_bOnlyInitQuaderWidthMinWhileAssemble is set, the layout methods only record minimum
 * widths and build no container.
 */
using System;

namespace Talrovel.Schemagenerator
{
    //-----------------------------------------------------------------------------------------------
    //-----------------------------------------------------------------------------------------------
    //-----------------------------------------------------------------------------------------------
    internal class Quader_Branch : Quader_Base
    {
        /// <summary>
        /// Public field behind LastMediumFlag. Because it is public, callers can set it without
        /// going through the property, and nothing in this file reads it.
        /// </summary>
        public int m_lastMediumFlag;

        //-------------------------------------------------------------------------------------------
        public Quader_Branch(Quader_Base prevQuader, bool bLast) : base(prevQuader, bLast)
        {
        }
        //-------------------------------------------------------------------------------------------
        public int LastMediumFlag
        {
            get { return m_lastMediumFlag; }
            set { m_lastMediumFlag = value; }
        }
        //-------------------------------------------------------------------------------------------
        public override bool Assemble()
        {
            // The plain branch has no graphics of its own: it builds no container and always
            // succeeds. Each subclass overrides this with a real layout.
            return( true);
        }
        //-------------------------------------------------------------------------------------------
        public override char getType()
        {
            // None of the subclasses override this, so every branch variant reports the same type
            // code 'T'.
            return( 'T');
        }
        //-------------------------------------------------------------------------------------------
        public override String getToolTip()
        {
            // Starts from ToString and appends the inherited m_bLast flag on its own line, so the
            // tooltip shows whether this is the last block in the run.
            String str = ToString();

            str += "\n last =" + m_bLast.ToString();
            return( str);
        }
    }
    //-----------------------------------------------------------------------------------------------
    //-----------------------------------------------------------------------------------------------
    //-----------------------------------------------------------------------------------------------
    internal class Quader_Branch_AW : Quader_Branch
    {
        /// <summary>
        /// Set only by SetPropData. Assemble dereferences it without a null check of its own, so it
        /// must be set before Assemble runs.
        /// </summary>
        private DlgWizard_PropAW_Data m_propDataAW;

        //-------------------------------------------------------------------------------------------
        public Quader_Branch_AW(Quader_Base prevQuader, bool bLast) : base(prevQuader, bLast)
        {
        }
        //-------------------------------------------------------------------------------------------
        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // A direct cast, not an 'as' cast. Passing property data of another derived type
            // throws InvalidCastException. Passing null stores null, which only fails later in
            // Assemble.
            m_propDataAW = (DlgWizard_PropAW_Data)data;
        }
        //-------------------------------------------------------------------------------------------
        public override bool Assemble()
        {
            // If the base precondition check fails, nothing is built and false is returned before
            // the property data is read.
            if (!TestAssemble())
            {
                return( false);
            }

            // The allocation sets the vertical shift: allocTop passes nMoveDown 0 and allocBottom
            // passes 1. The ground-connection flag picks the layout: AS2 draws buried pipe, AS1
            // draws plain pipe. Any other allocation value returns false and leaves no container.
            switch (m_propDataAW.m_Allocation)
            {
                case Allocation.allocTop:
                    if (m_propDataAW.m_bGroundConnection == true)
                    {
                        AS2( 0);
                    }
                    else
                    {
                        AS1 (0);
                    }
                    return( true);
                case Allocation.allocBottom:
                    if (m_propDataAW.m_bGroundConnection == true)
                    {
                        AS2(1);
                    }
                    else
                    {
                        AS1(1);
                    }
                    return( true);
                default:
                    return( false);
            }
        }
        //-------------------------------------------------------------------------------------------
        private void AS1( int nMoveDown)
        {
            // The minimum widths are recorded before the early return, so a measuring-only pass
            // still reports the space this block needs.
            setQuderMinWidths(3, 3, 2);
            // In a measuring-only pass the method stops here and m_rc is not replaced.
            if( m_bOnlyInitQuaderWidthMinWhileAssemble == true)
            {
                return;
            }
                                    //empty Container
            m_rc = new Q_RasterContainer( m_nQuaderHeight, m_nWidthL, m_nWidthR);
                                    //Rohdecken im Hintergrund
            m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
                                        // nach oben gerichtet
            Q_RasterObj_Base abzweig, anschlussOben;
            // The horizontal row is 3 + nMoveDown below PosY.posTop. For example, allocTop gives
            // row 3 and allocBottom gives row 4, and the whole layout moves down one row with it.
            // This interface sits at the far left edge.
            Q_RasterObj_Base anschlussLinks = m_rc.setRaster_Interface( ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0,
                true, PosY.posTop, 3 + nMoveDown, true, false);                             // interface from left
            // The T fitting goes at the horizontal centre on the same row as the left interface,
            // so the pipe between them is a straight horizontal run.
            abzweig = m_rc.setRaster_T( ImageSubType.AW_Abzweig45, Medium.AWS, 0, Angle.LINKS, PosX.posCenter, 0,
                true, PosY.posTop, 3 + nMoveDown, true);                                    // branch

            // For the last block, an interruption armature is placed one step right of
            // PosX.posLeft on the same row. The left pipe is then split into two connections
            // through that armature. Otherwise a single connection joins the left interface
            // straight to the T.
            if( m_bLast == true)
            {
                Q_RasterObj_Base struktur = m_rc.setRaster_Armature( ImageSubType.AW_Unterbrechung, Medium.AWS, 0, Angle.LINKS, PosX.posLeft, 1,
                    true, PosY.posTop, 3 + nMoveDown, true);                                // struktur obj.
                // Armature

                m_rc.connect( struktur, abzweig, ImageSubType.AW_Rohr, Medium.AWS, 0);          // struktur obj right
                m_rc.connect( anschlussLinks, struktur, ImageSubType.AW_Rohr, Medium.AWS, 0);   // struktur obj left
            }                                                                       // not last
            else
            {
                m_rc.connect( anschlussLinks, abzweig, ImageSubType.AW_Rohr, Medium.AWS, 0);    // left
            }

            // The right interface sits on the same row at the far right edge. The branch therefore
            // continues through to the next block.
            Q_RasterObj_Base anschlussRechts = m_rc.setRaster_Interface( ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0,
                true, PosY.posTop, 3 + nMoveDown, true, false);                             // interface from right
            m_rc.connect( abzweig, anschlussRechts, ImageSubType.AW_Rohr, Medium.AWS, 0);

            // The upward leg sits one row above the horizontal run (2 + nMoveDown against 3 +
            // nMoveDown), faces up and uses AW_RohrFL pipe. With allocBottom, for example, the run
            // is on row 4 and the leg on row 3.
            anschlussOben = m_rc.setRaster_Interface( ImageSubType.AW_RohrFL, Medium.AWS, 0, Angle.OBEN, PosX.posCenter, 0,
                true, PosY.posTop, 2 + nMoveDown, true, false);                             // open end from top
            m_rc.connect( abzweig, anschlussOben, ImageSubType.AW_RohrFL, Medium.AWS, 0);
        }
        //-------------------------------------------------------------------------------------------
        private void AS2( int nMoveDown)
        {
            // Same steps as AS1 with the same widths and early return. The differences are the
            // pipe image and the row anchor.
            setQuderMinWidths(3, 3, 2);
            if( m_bOnlyInitQuaderWidthMinWhileAssemble == true)
            {
                return;
            }
                                    //empty Container
            m_rc = new Q_RasterContainer( m_nQuaderHeight, m_nWidthL, m_nWidthR);
                                    //Rohdecken im Hintergrund
            m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
                                        // horizontal
            Q_RasterObj_Base abzweig, anschlussOben;
            // The horizontal parts use AW_Rohrerdverlegt pipe and anchor their rows to
            // PosY.posPrev instead of PosY.posTop.
            Q_RasterObj_Base anschlussLinks = m_rc.setRaster_Interface( ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0,
                true, PosY.posPrev, 3 + nMoveDown, true, false);                            // interface from left
            abzweig = m_rc.setRaster_T( ImageSubType.AW_Abzweig45, Medium.AWS, 0, Angle.LINKS, PosX.posCenter, 0,
                true, PosY.posPrev, 3 + nMoveDown, true);                                   // branch
            // As in AS1, the last block gets an interruption armature between the left interface
            // and the T, joined with two buried-pipe connections.
            if( m_bLast == true)
            {
                Q_RasterObj_Base struktur = m_rc.setRaster_Armature( ImageSubType.AW_Unterbrechung, Medium.AWS, 0, Angle.LINKS, PosX.posLeft, 1,
                    true, PosY.posPrev, 3 + nMoveDown, true);                                   // struktur obj
                                                                                // Armature
                m_rc.connect( struktur, abzweig, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0);        // struktur right
                m_rc.connect( anschlussLinks, struktur, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0); // struktur left
            }                                                                                // not last
            else
            {
                m_rc.connect( anschlussLinks, abzweig, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0);  // left
            }

            Q_RasterObj_Base anschlussRechts = m_rc.setRaster_Interface( ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0, Angle.RECHTS, PosX.posRightMax, 0,
                true, PosY.posPrev, 3 + nMoveDown, true, false);                            // interface from right
            m_rc.connect( abzweig, anschlussRechts, ImageSubType.AW_Rohrerdverlegt, Medium.AWS, 0);

            // Unlike the horizontal parts of this method, the upward leg stays anchored to
            // PosY.posTop and uses AW_RohrFL pipe, as in AS1.
            anschlussOben = m_rc.setRaster_Interface( ImageSubType.AW_RohrFL, Medium.AWS, 0, Angle.OBEN, PosX.posCenter, 0,
                true, PosY.posTop, 2 + nMoveDown, true, false);                             // interface open pipe from top
            m_rc.connect( abzweig, anschlussOben, ImageSubType.AW_RohrFL, Medium.AWS, 0);
        }
    }
    //-----------------------------------------------------------------------------------------------
    //-----------------------------------------------------------------------------------------------
    //-----------------------------------------------------------------------------------------------
    internal class Quader_Branch_HZ : Quader_Branch
    {
        private DlgWizard_PropHZ_Data m_propDataHZ;

        //-------------------------------------------------------------------------------------------
        public Quader_Branch_HZ(Quader_Base prevQuader, bool bLast) : base(prevQuader, bLast)
        {
        }
        //-------------------------------------------------------------------------------------------
        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // Same casting rule as in the AW variant: wrong derived types throw here, and null
            // passes through to Assemble.
            m_propDataHZ = (DlgWizard_PropHZ_Data)data;
        }
        //-------------------------------------------------------------------------------------------
        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }
            // Both allocations run the same layout, so here the allocation only decides between
            // building (true) and rejecting an unknown value (false).
            switch(m_propDataHZ.m_Allocation)
            {
                case Allocation.allocBottom:
                    AS1();
                    return( true);
                case Allocation.allocTop:
                    AS1();
                    return( true);
                default:
                    return( false);
            }
        }
        //-------------------------------------------------------------------------------------------
        private void AS1()
        {
            // Minimum widths are recorded first so a measuring-only pass can return early without
            // building the container.
            setQuderMinWidths(3, 3, 2);
            if( m_bOnlyInitQuaderWidthMinWhileAssemble == true)
            {
                return;
            }
                                    //empty Container
            m_rc = new Q_RasterContainer( m_nQuaderHeight, m_nWidthL, m_nWidthR);
                                    //ceiling
            m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            //------------------------------------------------------------------------ obere Schleife
            Q_RasterObj_Base abzweig, vorlauf;
            // The supply loop on row 2 uses medium HZV: left edge interface, T at the centre,
            // right edge interface, joined horizontally.
            Q_RasterObj_Base vorlaufLinks = m_rc.setRaster_Interface(ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0, Angle.RECHTS, PosX.posLeftMax, 0,
                true, PosY.posTop, 2, true, false);                                             // interface from left
            abzweig = m_rc.setRaster_T( ImageSubType.VL_Abzweig, Medium.HZV, 0, Angle.LINKS, PosX.posCenter, 0,
                true, PosY.posTop, 2, true);                                                  // branch
            m_rc.connect( vorlaufLinks, abzweig, ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0); // from left

            vorlauf = m_rc.setRaster_Interface( ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0, Angle.RECHTS, PosX.posRightMax, 0,
                true, PosY.posTop, 2, true, false);                                             // interface from right
            m_rc.connect( abzweig, vorlauf, ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0);
            // to/from right

            Q_RasterObj_Base struktur;
            // The configured strand valve goes on only one of the two legs. If it is the flow
            // regulator, it goes on the supply leg here, one row up at the centre. Any other
            // choice puts a plain shut-off on the supply leg.
            if( m_propDataHZ.m_StrangVentil == ImageSubType.VL_Volumenstromregler)
            {
                struktur = m_rc.setRaster_Armature( m_propDataHZ.m_StrangVentil, Medium.HZV, 0, Angle.UNTEN, PosX.posCenter, 0,
                    true, PosY.posTop, 1, true);
            }
            else
            {
                struktur = m_rc.setRaster_Armature( ImageSubType.VL_Absperrung, Medium.HZV, 0, Angle.UNTEN, PosX.posCenter, 0,
                    true, PosY.posTop, 1, true);
            }
            m_rc.connect( abzweig, struktur, ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0); // struktur

            // The supply leg ends at an upward-facing interface on row 0 in the centre column. The
            // T, armature and interface are chained at rows 2, 1 and 0.
            Q_RasterObj_Base vorlaufUnten = m_rc.setRaster_Interface( ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0, Angle.OBEN, PosX.posCenter, 0,
                true, PosY.posTop, 0, true, false);                                             // interface from bottom
            m_rc.connect( struktur, vorlaufUnten, ImageSubType.VL_Rohr_Erzeuger_Verteilerkreis, Medium.HZV, 0);
            // to/from bottom
            //------------------------------------------------------------------------ untere Schleife
            Q_RasterObj_Base rueckLinks = m_rc.setRaster_Interface( ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0, Angle.RECHTS, PosX.posLeftMax, 0,
                true, PosY.posTop, 3, true, false);                                             // interface from left
            // The return loop on row 3 uses medium HZR. Its T sits at PosX.posRight offset 1
            // instead of the centre, so the return leg runs in a different column from the supply
            // leg.
            abzweig = m_rc.setRaster_T( ImageSubType.RL_Abzweig, Medium.HZR, 0, Angle.LINKS, PosX.posRight, 1,
                true, PosY.posTop, 3, true);                                                // branch
            m_rc.connect( rueckLinks, abzweig, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0); // from left

            Q_RasterObj_Base rechts = m_rc.setRaster_Interface( ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0, Angle.RECHTS, PosX.posRightMax, 0,
                true, PosY.posTop, 3, true, false);                                             // interface from right
            m_rc.connect( abzweig, rechts, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0); // to right

            // This test is the mirror of the supply test. With the flow regulator, the return leg
            // gets a plain shut-off. With any other valve, the chosen valve goes here. For
            // example, a non-regulator choice gives a supply shut-off and the chosen valve on the
            // return.
            if( m_propDataHZ.m_StrangVentil == ImageSubType.VL_Volumenstromregler)
            {
                struktur = m_rc.setRaster_Armature( ImageSubType.RL_Absperrung, Medium.HZR, 0, Angle.UNTEN, PosX.posRight, 1,
                    true, PosY.posTop, 1, true);
            }
            else
            {
                struktur = m_rc.setRaster_Armature( m_propDataHZ.m_StrangVentil, Medium.HZR, 0, Angle.UNTEN, PosX.posRight, 1,
                    true, PosY.posTop, 1, true);
            }
            m_rc.connect( abzweig, struktur, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0); // struktur

            // The variable vorlaufUnten is reused for the return leg's end interface, on row 0 in
            // the same column as the return T.
            vorlaufUnten = m_rc.setRaster_Interface( ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0, Angle.OBEN, PosX.posRight, 1,
                true, PosY.posTop, 0, true, false);                                             // interface from bottom
            m_rc.connect( struktur, vorlaufUnten, ImageSubType.RL_Rohr_Erzeuger_Verteilerkreis, Medium.HZR, 0);
            // to/from bottom
        }
    }
    //-----------------------------------------------------------------------------------------------
    //-----------------------------------------------------------------------------------------------
    //-----------------------------------------------------------------------------------------------
    internal class Quader_Branch_NG : Quader_Branch
    {
        private DlgWizard_PropNG_Data m_propDataNG;

        //-------------------------------------------------------------------------------------------
        public Quader_Branch_NG(Quader_Base prevQuader, bool bLast) : base(prevQuader, bLast)
        {
        }
        //-------------------------------------------------------------------------------------------
        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // Same casting rule as the other variants: a mismatched derived type throws
            // InvalidCastException.
            m_propDataNG = (DlgWizard_PropNG_Data)data;
        }
        //-------------------------------------------------------------------------------------------
        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return( false);
            }

            // As with the HZ variant, both allocations build the same layout. Only values other
            // than these two return false.
            switch (m_propDataNG.m_Allocation)
            {
                case Allocation.allocBottom:
                    AS1();
                    return( true);
                case Allocation.allocTop:
                    AS1();
                    return( true);
                default:
                    return( false);
            }
        }
        //-------------------------------------------------------------------------------------------
        private void AS1()
        {
            // The early return after the width setup lets a measuring-only pass skip building the
            // container.
            setQuderMinWidths(3, 3, 2);
            if( m_bOnlyInitQuaderWidthMinWhileAssemble == true)
            {
                return;
            }
                                    //empty Container
            m_rc = new Q_RasterContainer( m_nQuaderHeight, m_nWidthL, m_nWidthR);
                                    //Rohdecken im Hintergrund
            m_rc.setRaster_Back_FullHorz( ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
            Q_RasterObj_Base abzweig, ende;
            // All horizontal parts sit on row 1 below PosY.posTop. Unlike the AW variant, the edge
            // interfaces here face left.
            Q_RasterObj_Base anschlussLinks = m_rc.setRaster_Interface( ImageSubType.NG_Rohr, Medium.NGG, 0, Angle.LINKS, PosX.posLeftMax, 0,
                true, PosY.posTop, 1, true, false);                         // interface from left
            abzweig = m_rc.setRaster_T( ImageSubType.NG_Abzweig, Medium.NGG, 0, Angle.LINKS, PosX.posCenter, 0,
                true, PosY.posTop, 1, true);                                    // branch
            m_rc.connect( anschlussLinks, abzweig, ImageSubType.NG_Rohr, Medium.NGG, 0);    // left

            Q_RasterObj_Base anschlussRechts = m_rc.setRaster_Interface( ImageSubType.NG_Rohr, Medium.NGG, 0, Angle.LINKS, PosX.posRightMax, 0,
                true, PosY.posTop, 1, true, false);                         // interface from right
            m_rc.connect( abzweig, anschlussRechts, ImageSubType.NG_Rohr, Medium.NGG, 0);

            // The branch end is anchored to PosY.posNext with offset 1 rather than to PosY.posTop.
            // It faces up and is joined to the T with NG_Rohr pipe.
            ende = m_rc.setRaster_Interface( ImageSubType.NG_Rohr, Medium.NGG, 0, Angle.OBEN, PosX.posCenter, 0,
                true, PosY.posNext, 1, true, false);                        // open end from top
            m_rc.connect( abzweig, ende, ImageSubType.NG_Rohr, Medium.NGG, 0);
        }
    }
}
