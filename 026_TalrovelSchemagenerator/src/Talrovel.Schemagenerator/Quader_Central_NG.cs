/*
 * Builds the raster for one NG central quader. Assemble checks TestAssemble, runs AS1 for
 * allocBottom or allocTop, and returns false for any other allocation. AS1 records minimum widths
 * (6, 1, 2) and stops there during a width-only pass. Otherwise it places a single NGG chain from
 * a root at the left edge, through an armature and an angle, to an interface at the right edge on
 * top row 1, the row Quader_Duct_NG also uses. SetPropData must be called first, since Assemble
 * reads m_propDataNG.
 */
namespace Talrovel.Schemagenerator
{
    internal class Quader_Central_NG : Quader_Central
    {
        private DlgWizard_PropNG_Data m_propDataNG;

        public Quader_Central_NG(Quader_Base prevQuader, bool bLast)
            : base(prevQuader, bLast)
        { }

        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // Explicit cast: any other data subclass throws InvalidCastException, and null is
            // stored as null.
            m_propDataNG = (DlgWizard_PropNG_Data)data;
        }

        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }

            switch (m_propDataNG.m_Allocation)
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
            setQuderMinWidths(6, 1, 2);
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return;
            m_rc = new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            // The root sits at posLeftMax, bottom row 3; the next two objects sit at posCenter,
            // first on the same bottom row 3, then on top row 1.
            Q_RasterObj_Base next = m_rc.setRaster_Root(ImageSubType.NG_Hauseinfuehrung, Medium.NGG, 0, Angle.LINKS, PosX.posLeftMax,  0, true, PosY.posBottom, 3, true);
            Q_RasterObj_Base next2 = m_rc.setRaster_Armature(ImageSubType.NG_KegelAbsperrHahnEck, Medium.NGG, 0, Angle.RECHTS, PosX.posCenter,  0, true, PosY.posBottom, 3, true); m_rc.connect(next, next2, ImageSubType.NG_Rohr, Medium.NGG, 0); next = next2;
            next2 = m_rc.setRaster_Angle(ImageSubType.NG_Winkel         , Medium.NGG, 0, Angle.LINKS, PosX.posCenter,  0, true, PosY.posTop, 1, true, "roAng1"); m_rc.connect(next, next2, ImageSubType.NG_Rohr, Medium.NGG, 0); next = next2;
                        // After this line next is the interface and next2 is still the angle, so
                        // the connect joins the angle to the interface.
                        next = m_rc.setRaster_Interface(ImageSubType.NG_Rohr, Medium.NGG, 0, Angle.LINKS, PosX.posRightMax, 0, true, PosY.posTop,1, true, false);m_rc.connect(next2, next, ImageSubType.NG_Rohr, Medium.NGG, 0);
        }
    }
}
