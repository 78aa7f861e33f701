/*
 * Extends the StandardPwhc layout for TWZ. It runs base.AssembleMedium first and then joins the
 * inherited StrangUnten: for the last strand (Qs.IsLetzterStrangPwh()) it leads to an angle and an
 * end piece; otherwise it goes straight to StrangOben.
 */
namespace Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien
{
    public class StrömungsteilerPwhc : StandardPwhc
    {
        /// <summary>
        /// Schema zu Pwhc
        /// </summary>
        /// <param name="Qs"></param>
        public override void AssembleMedium(Quader_Strand_TW_Ex Qs)
        {
            Qs.HelpString = "StrömungsteilerPwhc";
            base.AssembleMedium(Qs);

            // WENN LETZTER STRANG, KEIN ZUG VON VORNE
            if (Qs.IsLetzterStrangPwh())
            {
                // Both end objects share row PwhAbgangObenY + 4, with WU at column 1 and WO at
                // column 0, giving the chain StrangUnten to WU to WO.
                Q_RasterObj_Angle WU = Qs.m_rc.setRaster_Angle(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.LINKS, PosX.posLeft, 1, true, PosY.posBottom, PwhAbgangObenY + 4, true, "winkel1");
                Qs.m_rc.connect(StrangUnten, WU, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);

                Q_RasterObj_ArmatureEnd WO = Qs.m_rc.setRaster_ArmatureEnd(ImageSubType.TWZ_Winkel, Medium.TWZ, 0, Angle.OBEN, PosX.posLeft, 0, true, PosY.posBottom, PwhAbgangObenY + 4, true, "winkel2");
                Qs.m_rc.connect(WU, WO, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
            else
            {
                Qs.m_rc.connect(StrangUnten, StrangOben, ImageSubType.TWZ_Rohr, Medium.TWZ, 0);
            }
        }
    }
}
