/*
 * Fixes the order in which a connection strategy builds the Quader_Object_TW_Ex it is given:
 * Assemble either runs only SetQuderMinWidths when the object's flag asks for that, or runs
 * AssembleGeschossLinien, SetzeRandVerbindungen, AssemblePwc, AssemblePwh and AssemblePwhc in that
 * order. Subclasses supply each step and may use the protected Q_RasterObj_Interface fields and
 * Swap.
 */
namespace Talrovel.Schemagenerator.QuaderObjectTW.AnbindungsStrategien
{
    public abstract class QuaderObjectAnbindungsStrategie
    {
        protected Quader_Object_TW_Ex Qo;

        protected Q_RasterObj_Interface RandLinksPwc;
        protected Q_RasterObj_Interface RandLinksPwh;
        protected Q_RasterObj_Interface RandLinksRingPwc;
        protected Q_RasterObj_Interface RandLinksRingPwh;

        protected Q_RasterObj_Interface RandRechtsPwc;
        protected Q_RasterObj_Interface RandRechtsPwh;
        protected Q_RasterObj_Interface RandRechtsRingPwc;
        protected Q_RasterObj_Interface RandRechtsRingPwh;

        /// <summary>
        /// Exchanges two values of any type through their references.
        /// </summary>
        protected void Swap<T>(ref T q1, ref T q2)
        {
            T tmp = q1;
            q1 = q2;
            q2 = tmp;
        }

        protected abstract void SetQuderMinWidths();
        protected abstract void AssembleGeschossLinien();
        protected abstract void SetzeRandVerbindungen();
        protected abstract void AssemblePwc();
        protected abstract void AssemblePwh();
        protected abstract void AssemblePwhc();

        protected QuaderObjectAnbindungsStrategie(Quader_Object_TW_Ex qo)
        {
            this.Qo = qo;
        }

        public void Assemble()
        {
            // With the flag set this is a width-only pass and none of the five assembly steps run.
            if (Qo.m_bOnlyInitQuaderWidthMinWhileAssemble)
            {
                SetQuderMinWidths();
            }
            else
            {
                AssembleGeschossLinien();
                SetzeRandVerbindungen();
                AssemblePwc();
                AssemblePwh();
                AssemblePwhc();
            }
        }
    }
}
