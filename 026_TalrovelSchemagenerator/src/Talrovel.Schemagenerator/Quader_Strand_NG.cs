/*
 * Builds the raster for one quader of a Quader_Strand with a full-width background line, a pipe
 * entering at the bottom centre, a junction in the row chosen by the allocation, and two side
 * branches to the outer columns. Assemble runs TestAssemble and takes the junction row from
 * m_propDataNG.m_Allocation. m_bLast then decides between two builders. AS1 places a cross and
 * also continues the pipe upward through an interface at PosY.posNext, while AS2 places a tee and
 * stops there. SetPropData has to run before Assemble, because both Assemble and the builders read
 * m_propDataNG.
 */
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
    /// <summary>
    /// Adds only the property data and the raster layout; sizes, flags and the container m_rc are
    /// used from Quader_Strand.
    /// </summary>
    class Quader_Strand_NG : Quader_Strand
    {
        /// <summary>
        /// Assemble reads this field once TestAssemble succeeds, and a null value at that point
        /// throws NullReferenceException.
        /// </summary>
        DlgWizard_PropNG_Data m_propDataNG;

        /// <summary>
        /// Passes every argument to Quader_Strand unchanged and does no setup of its own.
        /// </summary>
        public Quader_Strand_NG(Quader_Base prevQuader, bool bLast, bool bIsRoof,
                                            int nMediumFlag,
                                            int nMaxObjectsLeft, int nMaxObjectsRight,
                                            int nMediumFlagLeft, int nMediumFlagRight,
                                            int nCommonFlag)
        : base(prevQuader, bLast, bIsRoof, nMediumFlag, nMaxObjectsLeft, nMaxObjectsRight, nMediumFlagLeft, nMediumFlagRight, nCommonFlag)
            {
            }




        public override void SetPropData(DlgWizard_Prop_Data_Base data)
            {
            // The explicit cast throws InvalidCastException for any other subclass of
            // DlgWizard_Prop_Data_Base, so only DlgWizard_PropNG_Data is accepted; a null argument
            // is stored as null.
            m_propDataNG = (DlgWizard_PropNG_Data)data;
            }

        /// <summary>
        /// Returns false without building anything when TestAssemble fails or the allocation is
        /// neither allocBottom nor allocTop. Otherwise the allocation gives the junction row
        /// (posBottom or posTop), and m_bLast selects AS2 over AS1.
        /// </summary>
        public override bool Assemble()
            {
            if (!TestAssemble())
                return (false);
            switch (m_propDataNG.m_Allocation)
                {
                case Allocation.allocBottom:
                    // In the last quader AS2 ends the pipe in a tee instead of passing it on to
                    // PosY.posNext.
                    if (m_bLast)
                        AS2(PosY.posBottom);
                    else
                        AS1(PosY.posBottom);
                    break;
                case Allocation.allocTop:
                    if (m_bLast)
                        AS2(PosY.posTop);
                    else
                        AS1(PosY.posTop);
                    break;
                default:
                    // Any other Allocation value leaves m_rc untouched and reports failure to the
                    // caller.
                    return(false);
                }
            return (true);
            }



        /// <summary>
        /// Builds the layout for a quader that is not the last: bottom interface to cross to an
        /// upward exit, plus two side branches. Each connect call takes objects returned by earlier
        /// set calls, so an object must be placed before it is connected.
        /// </summary>
        void AS1(PosY varPosY)
            {
            // The widths are recorded before the early return so that a width-only pass still
            // reports them. AS2 requests the same three values, so m_bLast never changes the size
            // requirement.
            setQuderMinWidths(3, 3, 2);
            // In this mode only the minimum widths are wanted: no container is created and m_rc
            // keeps whatever it held before.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            // A fresh container replaces any earlier one, so a repeated Assemble rebuilds the
            // raster from scratch instead of adding to it. Its size comes from m_nQuaderHeight,
            // m_nWidthL and m_nWidthR as they stand after setQuderMinWidths.
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            // The background line is always placed at PosY.posBottom, whatever varPosY is.
            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie,
                                            Medium.GESCHOSS,
                                            0,
                                            Angle.RECHTS,
                                            PosY.posBottom,
                                            0);



            // Entry of the pipe: an interface at PosX.posCenter in the bottom row, facing
            // Angle.OBEN. Unlike the junction, its row does not depend on the allocation.
            Q_RasterObj_Base rasterObjL =
                                        m_rc.setRaster_Interface(
                                                ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0,
                                                Angle.OBEN,
                                                PosX.posCenter,
                                                0,
                                                true, 
                                                PosY.posBottom, 
                                                0,
                                                true, 
                                                false);

            // The cross is placed at varPosY, so allocTop and allocBottom move only the junction
            // and its side branches, never the entry.
            Q_RasterObj_Base rasterObjCenter =
                                        m_rc.setRaster_Cross(
                                          ImageSubType.NG_Kreuz,
                                                Medium.NGG,
                                                0,
                                                Angle.UNTEN,
                                                PosX.posCenter,
                                                0,
                                                true,
                                                varPosY,
                                                1,
                                                true);


            // Pipe segment from the entry interface to the cross.
            m_rc.connect(rasterObjL,
                            rasterObjCenter,
                                            ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0);



            // This upward exit at PosY.posNext, facing Angle.OBEN, is what AS1 has and AS2 lacks.
            Q_RasterObj_Base rasterObjTop =
                                        m_rc.setRaster_Interface(
                                                ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0,
                                                Angle.OBEN,
                                                PosX.posCenter,
                                                0,
                                                true, 
                                                PosY.posNext, 
                                                1,
                                                true, 
                                                false);

            // Links the cross to the exit; without this call the exit would stand unconnected.
            m_rc.connect(rasterObjCenter,
                            rasterObjTop,
                                            ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0);



            // m_bOnlyConnection decides what ends the two side branches: open interfaces when
            // false, NG_Anschlussteil armature ends when true. In either case both branches are
            // wired to the cross.
            if (!m_propDataNG.m_bOnlyConnection)
                {
                // The object named rasterObjRight goes to PosX.posLeftMax and rasterObjLeft to
                // PosX.posRightMax. Both interfaces face Angle.LINKS and share the cross's row
                // varPosY.
                Q_RasterObj_Base rasterObjRight =
                                     m_rc.setRaster_Interface(
                                          ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0,
                                                Angle.LINKS,
                                                PosX.posLeftMax,
                                                0,
                                                true, 
                                                varPosY, 
                                                1, 
                                                true, 
                                                false);

                m_rc.connect(rasterObjCenter,
                                rasterObjRight,
                                                ImageSubType.NG_Rohr,
                                                    Medium.NGG,
                                                    0);



                Q_RasterObj_Base rasterObjLeft =
                                    m_rc.setRaster_Interface(
                                            ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0,
                                                Angle.LINKS,
                                                PosX.posRightMax,
                                                0,
                                                true, 
                                                varPosY, 
                                                1, 
                                                true, 
                                                false);

                m_rc.connect(rasterObjCenter,
                                rasterObjLeft,
                                                ImageSubType.NG_Rohr,
                                                    Medium.NGG,
                                                    0);
                }
            else
                {
                // Here the two ends face different ways, RECHTS at posLeftMax and LINKS at
                // posRightMax, while in the interface branch both face LINKS.
                Q_RasterObj_Base rasterObjRight =
                                     m_rc.setRaster_ArmatureEnd(
                                          ImageSubType.NG_Anschlussteil,
                                                Medium.NGG,
                                                0,
                                                Angle.RECHTS,
                                                PosX.posLeftMax,
                                                0,
                                                true, 
                                                varPosY, 
                                                1, 
                                                true);

                m_rc.connect(rasterObjCenter,
                                rasterObjRight,
                                                ImageSubType.NG_Rohr,
                                                    Medium.NGG,
                                                    0);



                Q_RasterObj_Base rasterObjLeft =
                                    m_rc.setRaster_ArmatureEnd(
                                            ImageSubType.NG_Anschlussteil,
                                                    Medium.NGG,
                                                    0,
                                                    Angle.LINKS,
                                                    PosX.posRightMax,
                                                    0,
                                                    true, 
                                                    varPosY, 
                                                    1, 
                                                    true);

                m_rc.connect(rasterObjCenter,
                                rasterObjLeft,
                                                ImageSubType.NG_Rohr,
                                                    Medium.NGG,
                                                    0);
                }
            }



        /// <summary>
        /// Same layout as AS1 for the last quader, with two differences: the junction is a tee
        /// (setRaster_T, NG_Abzweig, Angle.RECHTS), and no interface is created at PosY.posNext.
        /// Widths, background, entry and side branches are written out again here, so a change to
        /// them must be made in both methods to keep them in step.
        /// </summary>
        void AS2(PosY varPosY)
            {
            setQuderMinWidths(3, 3, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;

            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie,
                                            Medium.GESCHOSS,
                                            0,
                                            Angle.RECHTS,
                                            PosY.posBottom,
                                            0);



            Q_RasterObj_Base rasterObjL =
                                        m_rc.setRaster_Interface(
                                                ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0,
                                                Angle.OBEN,
                                                PosX.posCenter,
                                                0,
                                                true, 
                                                PosY.posBottom, 
                                                0,
                                                true, 
                                                false);

            // Tee instead of cross, placed in row varPosY; nothing above it is connected.
            Q_RasterObj_Base rasterObjCenter =
                                m_rc.setRaster_T(
                                        ImageSubType.NG_Abzweig,
                                            Medium.NGG,
                                            0,
                                            Angle.RECHTS,
                                            PosX.posCenter,
                                            0,
                                            true,
                                            varPosY,
                                            1,
                                            true);


            // The only feed into the tee comes from below; the side branches are its other
            // connections.
            m_rc.connect(rasterObjL,
                            rasterObjCenter,
                                            ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0);

            // The side branches repeat AS1 exactly and are chosen by the same m_bOnlyConnection
            // flag.
            if (!m_propDataNG.m_bOnlyConnection)
                {
                Q_RasterObj_Base rasterObjRight =
                                     m_rc.setRaster_Interface(
                                          ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0,
                                                Angle.LINKS,
                                                PosX.posLeftMax,
                                                0,
                                                true,
                                                varPosY,
                                                1,
                                                true,
                                                false);

                m_rc.connect(rasterObjCenter,
                                rasterObjRight,
                                                ImageSubType.NG_Rohr,
                                                    Medium.NGG,
                                                    0);

                Q_RasterObj_Base rasterObjLeft =
                                    m_rc.setRaster_Interface(
                                            ImageSubType.NG_Rohr,
                                                Medium.NGG,
                                                0,
                                                Angle.LINKS,
                                                PosX.posRightMax,
                                                0,
                                                true,
                                                varPosY,
                                                1,
                                                true,
                                                false);

                m_rc.connect(rasterObjCenter,
                                rasterObjLeft,
                                                ImageSubType.NG_Rohr,
                                                    Medium.NGG,
                                                    0);
                }
            else
                {
                // As in AS1, the armature end at posLeftMax faces RECHTS and the one at
                // posRightMax faces LINKS.
                Q_RasterObj_Base rasterObjRight =
                                     m_rc.setRaster_ArmatureEnd(
                                          ImageSubType.NG_Anschlussteil,
                                                Medium.NGG,
                                                0,
                                                Angle.RECHTS,
                                                PosX.posLeftMax,
                                                0,
                                                true,
                                                varPosY,
                                                1,
                                                true);

                m_rc.connect(rasterObjCenter,
                                rasterObjRight,
                                                ImageSubType.NG_Rohr,
                                                    Medium.NGG,
                                                    0);

                Q_RasterObj_Base rasterObjLeft =
                                    m_rc.setRaster_ArmatureEnd(
                                            ImageSubType.NG_Anschlussteil,
                                                    Medium.NGG,
                                                    0,
                                                    Angle.LINKS,
                                                    PosX.posRightMax,
                                                    0,
                                                    true,
                                                    varPosY,
                                                    1,
                                                    true);

                m_rc.connect(rasterObjCenter,
                                rasterObjLeft,
                                                ImageSubType.NG_Rohr,
                                                    Medium.NGG,
                                                    0);
                }
            }
        }
}
