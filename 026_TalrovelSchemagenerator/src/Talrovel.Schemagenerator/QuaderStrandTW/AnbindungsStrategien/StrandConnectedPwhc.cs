/*
 * Runs base.AssembleMedium for the StandardPwhc layout, then finishes the TWZ line from
 * StrangUnten. For the last strand it adds a T at column 1 and a TWZ_AnbindungZirkulation end
 * piece at posCenter, both at row PwhAbgangObenY - 2. Otherwise StrangUnten links straight to
 * StrangOben.
 */
namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien
{
    public class StrandConnectedPwhc : StandardPwhc
    {
        /// <summary>
        /// Schema zu Pwhc
        /// </summary>
        /// <param name="Qs"></param>
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {
            // base.AssembleMedium runs before the inherited StrangUnten and StrangOben are linked
            // here.
            base.AssembleMedium(Qs);

            if (Qs.IsLetzterStrangPwh())
            {
                Q_RasterObj_T T2 = Qs.m_rc.setRaster_T(ImageSubType.TWZ_Abzweig, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 1, true, PosY.posBottom, PwhAbgangObenY - 2, true, "roT1");
                Qs.m_rc.connect(StrangUnten, T2, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                Q_RasterObj_ArmatureEnd AZM = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_AnbindungZirkulation, Medium.TWZ, 0, Angle.UNTEN, PosX.posCenter, 0, true, PosY.posBottom, PwhAbgangObenY - 2, true, "roZirkIn");
                Qs.m_rc.connect(T2, AZM, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else
            {
                Qs.m_rc.connect(StrangUnten, StrangOben, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }
    }
}
