/*
 * Builds the raster for one waste-water object segment, looking up the icon's symbol data in a
 * global table indexed by the icon type. Assemble needs the property data from SetPropData. It
 * draws either a direct connection to the consumer (AS0) or a horizontal pipe with a 45° branch
 * down to the consumer (AS1), placed by the allocation setting. Both paths first record minimum
 * widths taken from the symbol's left and right spacing, and stop there during a width-only pass.
 */
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
    public class Quader_Object_AW : Quader_Object
    {
        /// <summary>
        /// Set by SetPropData; Assemble reads its m_bOnlyConnection and m_Allocation.
        /// </summary>
        private DlgWizard_PropAW_Data m_propDataAW;

        public Quader_Object_AW(Quader_Base prevQuader, bool bLast,
                             ImageType iconType, ObjectLocation location, int lastMediumFlag)
            :
            base(prevQuader, bLast, iconType, location, lastMediumFlag)
        { }

        // Alle Properties (die im Properties-Dialog eingestellt werden) muessen in SetPropData spezifiziert werden.
        public override void SetPropData(DlgWizard_Prop_Data_Base data) 
        {
            // A direct cast, so any other property-data type throws InvalidCastException.
            m_propDataAW = (DlgWizard_PropAW_Data)data;
        }

        public override bool Assemble() 
        {
            if (!this.TestAssemble())
                return false;

            // Only-connection mode skips the allocation check, so it succeeds even when no
            // allocation is set.
            if (m_propDataAW.m_bOnlyConnection)
            {
            	this.AS0();
            	return true;
			}
			
            // allocTop calls AS1(0) and allocBottom calls AS1(1); any other value returns false
            // without building a raster.
            switch (m_propDataAW.m_Allocation)
            {
                case Allocation.allocTop: this.AS1(0); return true;
                case Allocation.allocBottom: this.AS1(1); return true;
                default: return false;
            }
		}

        /// <summary>
        /// ein Malwasser mit Gerade
        /// </summary>
        private void AS0()
        {
            // The symbol table is indexed by the numeric value of the icon type, and only its
            // first connection point is used.
            SymbolData symb = MyGlobals.g_SymbolData[(int)m_iconType];
            SymbolData.SymbolConnection symbCon1 = symb.GetSymbolConnection(0);

            // The horizontal minimums come from the symbol's own spacing, while the third value
            // stays fixed at 2.
            this.setQuderMinWidths(symb.m_nSpaceLeft, symb.m_nSpaceRight, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            //Create a RasterContainer with this's size!
            m_rc =
                new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            //Add background elements
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            // With no connection point, the segment holds only the floor line.
            if (symbCon1 != null)
                m_rc.setRaster_Consumer(m_iconType, Medium.AWS, 0, Angle.UNTEN,
                    symbCon1.m_PosX, symbCon1.m_PosXIndex, true, PosY.posBottom, symbCon1.m_Height, true, m_sectionData1);
            return;
        }

        /// <summary>
        /// ein Malwasser mit Abzweig
        /// </summary>
        /// <param name="nMoveDown"></param>
        private void AS1(int nMoveDown)
        {
            PosY posY;
            // Example: allocBottom gives nMoveDown 1, so posPrev with value 1; allocTop gives 0,
            // so posBottom with value 0. The same pair positions both interfaces and the T.
            if (nMoveDown == 1)
                posY = PosY.posPrev;
            else
                posY = PosY.posBottom;

            SymbolData symb = MyGlobals.g_SymbolData[(int)m_iconType];
            SymbolData.SymbolConnection symbCon1 = symb.GetSymbolConnection(0);

            this.setQuderMinWidths(symb.m_nSpaceLeft, symb.m_nSpaceRight, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            //Create a RasterContainer with this's size!
            m_rc =
                new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            //Add background elements
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            Q_RasterObj_Base e1;
            Q_RasterObj_Base e2;
            Q_RasterObj_Base t;

            Angle angleT;
            // The branch faces left for a Right object and right for every other location.
            if (m_location == ObjectLocation.Right) angleT = Angle.LINKS;
            else angleT = Angle.RECHTS;

            // e1 starts as the left-edge interface and e2 as the right-edge one.
            e1 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.RECHTS, PosX.posLeftMax, 0, true, posY, nMoveDown, false, false);
            e2 = m_rc.setRaster_Interface(ImageSubType.AW_Rohr, Medium.AWS, 0, Angle.LINKS, PosX.posRightMax, 0, true, posY, nMoveDown, false, false);
            if (m_location == ObjectLocation.Left)
            {
                // For a Left object the ends are swapped, so e1 becomes the right-edge interface;
                // the section marking below always lands on the run from e1.
                Q_RasterObj_Base q; q = e1; e1 = e2; e2 = q;
            }
            // When the symbol has no connection point, no branch is placed and e1 and e2 are
            // joined directly, still carrying m_sectionData2.
            if (symbCon1 != null)
            {
                // The T sits at the consumer connection's column on the same row as the two
                // interfaces, so it splits the horizontal run.
                t = m_rc.setRaster_T(ImageSubType.AW_Abzweig45, Medium.AWS, 0, angleT,
                    symbCon1.m_PosX, symbCon1.m_PosXIndex, true, posY, nMoveDown, false);

                // Only the e1-to-T run carries m_sectionData2; the T-to-e2 run is joined without
                // section data.
                m_rc.connectWithSection(e1, t, ImageSubType.AW_Rohr, Medium.AWS, 0, m_sectionData2);
                m_rc.connect(t, e2, ImageSubType.AW_Rohr, Medium.AWS, 0);

                Q_RasterObj_Base q;
                // The consumer is anchored to the bottom at the connection's height and takes
                // m_sectionData1; the pipe to it comes from the T.
                q = m_rc.setRaster_Consumer(m_iconType, Medium.AWS, 0, Angle.UNTEN,
                  symbCon1.m_PosX, symbCon1.m_PosXIndex, true, PosY.posBottom, symbCon1.m_Height, true, m_sectionData1);

                m_rc.connect(t, q, ImageSubType.AW_Rohr, Medium.AWS, 0);
                return;
            }
            else
                m_rc.connectWithSection(e1, e2, ImageSubType.AW_Rohr, Medium.AWS, 0, m_sectionData2);
        }
    } //class Quader_Object_AW
} //namespace Talrovel.Schemagenerator
