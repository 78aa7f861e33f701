using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Localization;
using Talrovel.Interface.DPNI;
using ZalroZo.Haustechnik.Rohrnetz.Actions.InteliDraw;
using Talrovel.Interface;
using ZalroZo.Haustechnik.Rohrnetz.Actions.Berechnung.Heizung;
using Talrovel.UniversalPipework.Resources;
using ZalroZo.Haustechnik.Rohrnetz.Model;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels.Gas;
using ZalroZo.Haustechnik.Rohrnetz.Command.Berechnung.Abwasser;
using ZalroZo.Engine.DPNIModule.Actions;
using ZalroZo.Haustechnik.Rohrnetz.Actions.ErrorNavigating;

namespace ZalroZo.Haustechnik.Rohrnetz.GewerkModel
{
    public class NiederdruckGasanlagenGewerkViewModel : RohrnetzGewerkViewModel
    {

        #region ctor
        #endregion ctor

        #region method

        #region GetDPNI

        protected override IDenDPNI GetDPNI()
        {
            return null;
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
