namespace Talrovel.Schemagenerator
{
    class Quader_Empty : Quader_Base
    {
        private Modul m_modul; //The module for which an empty quader must be filled

        public Quader_Empty(Modul modul)
            :
            base(null, false)
        {
            m_modul = modul;
        }
        public override bool Assemble()
        {
            this.setQuderMinWidths(3, 3, 2);
            // Minimum widths are set before the early return so that a width-only pass still
            // reports this quader's size without building the raster.
            if (m_bOnlyInitQuaderWidthMinWhileAssemble)
                return true;

            //Create a RasterContainer with this's size!
            m_rc =
                new Q_RasterContainer(m_nQuaderHeight, m_nWidthL, m_nWidthR);

            //Add background elements
            ImageSubType imgBottom;
            switch (m_modul)
            {
                // Only the HZ module gets the plain background; every other module, including
                // unknown ones, gets the line variant.
                case Modul.HZ: imgBottom = ImageSubType.G_Rohdecke; break;
                default: imgBottom = ImageSubType.G_Rohdecke_Linie; break;
            }
            m_rc.setRaster_Back_FullHorz(imgBottom, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);

            return true;
        }

        public override void SetPropData(DlgWizard_Prop_Data_Base data) { return; }

        public override char getType() { return '.'; }
    } //class Quader_Empty
} //namespace Talrovel.Schemagenerator
