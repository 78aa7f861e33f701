/*
 * Concrete strategy that fixes the minimum widths and draws the floor line before the registered
 * Abwicklungen run.
 */
using Talrovel.Schemagenerator;

namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien
{
    public class StandardAnbindungsStrategie : QuaderStrandAnbindungsStrategie
    {
        public StandardAnbindungsStrategie(Quader_Strand_TW_Ex qs)
            : base(qs)
        {
        }

        protected override void SetQuderMinWidths()
        {
            Qs.setQuderMinWidths(6, 6, 2);
        }
        protected override void AssembleGeschossLinien()
        {
            // A new raster container built from the quader's height and left/right widths replaces
            // any earlier Qs.m_rc before the floor line is drawn on it.
            Qs.m_rc = new Q_RasterContainer(Qs.m_nQuaderHeight, Qs.m_nWidthL, Qs.m_nWidthR);
            Qs.m_rc.setRaster_Back_FullHorz(ImageSubType.G_Rohdecke_Linie, Medium.GESCHOSS, 0, Angle.RECHTS, PosY.posBottom, 0);
        }
    }
}
