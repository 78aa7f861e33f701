/*
 * Base for the connection strategies: it keeps the block being drawn and answers whether that
 * block holds the last Pwh or Pwc consumer, by testing the medium's bit in LastMediumFlag, and
 * whether that consumer also closes a ring.
 */
namespace Talrovel.Schemagenerator.QuaderObjectTW.AnbindungsStrategien.VerbindungsStrategien
{
    public abstract class VerbindungsStrategie
    {
        protected Quader_Object_TW_Ex Qo;

        protected VerbindungsStrategie(Quader_Object_TW_Ex qo)
        {
            Qo = qo;
        }

        protected bool IsLastConsumerPwh()
        {
            return Qo.hasMedium(Qo.LastMediumFlag, Medium.TWW);
        }

        protected bool IsLastConsumerPwc()
        {
            return Qo.hasMedium(Qo.LastMediumFlag, Medium.TWK);
        }

        protected bool IsLastConsumerInRingPwc()
        {
            return Qo.IsRingleitungPwc() && IsLastConsumerPwc();
        }

        protected bool IsLastConsumerInRingPwh()
        {
            return Qo.IsRingleitungPwh() && IsLastConsumerPwh();
        }
    }
}
