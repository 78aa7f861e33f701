using ZalroZo.Engine.PluginModel;
using Talrovel.Util.WPF.Wizards;
using ZalroZo.CadEditor.XRefWizard.ViewModels;
using VectorDraw.Professional.PrimeObjects;

namespace ZalroZo.CadEditor.XRefWizard
{
    /// <summary>
    /// PlugIn class for X-Ref wizard
    /// </summary>
    public class Plugin : PluginBase
    {
        #region PluginBase Implementation
        /// <summary>
        /// Method for loading plugin , adds command
        /// </summary>
        public override void OnLoadingPlugin()
        {

        }
        #endregion


    }
}
