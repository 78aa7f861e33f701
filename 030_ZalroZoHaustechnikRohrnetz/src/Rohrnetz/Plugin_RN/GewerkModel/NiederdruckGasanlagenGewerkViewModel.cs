/*
 * Defines the trade with GewerkId.NG and the label "Niederdruck-Gasanlagen". Its DPNI comes from
 * TalrovelBase using RohrnetzModuleId, its default component layer is the valve layer, and it is
 * always available.
 */
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels;
using ZalroZo.Haustechnik.LayerModel;
using Talrovel.Interface.DPNI;
using Talrovel.Interface;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.Rohrnetz.GewerkModel
{
    public class NiederdruckGasanlagenGewerkViewModel : RohrnetzGewerkViewModel
    {

        #region ctor

        public NiederdruckGasanlagenGewerkViewModel()
            : base(GewerkId.NG, "Niederdruck-Gasanlagen")
        {
        }

        #endregion ctor

        #region method

        #region GetDPNI

        protected override IDenDPNI GetDPNI()
        {
            // Uses the same module id as the other pipe trades.
            return TalrovelBase.GetDPNI(RohrnetzModuleId);
        }
        #endregion


        public override LogicalLayer DefaultBauteilLayer
        {
            get
            {
                return this.DefaultVentilLayer;
            }
        }

        public override bool IsAvailable
        {
            get { return true; }
        }
        #endregion
    }
}
