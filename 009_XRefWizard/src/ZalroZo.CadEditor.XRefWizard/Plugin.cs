using Talrovel.Services.UserInterface;
using Unity;
using ZalroZo.CadApi.Commands;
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
        /// (the wizard's model is made for the active drawing when the command is created)
        /// </summary>
        public override void OnLoadingPlugin()
        {
            // A factory rather than one instance: each resolve builds a fresh model, bound to
            // whichever document is current at that moment and given the resolved progress
            // indicator.
            Application.Container.RegisterFactory<XRefModel>(container => new XRefModel(container.Resolve<IProgressIndicator>()) { CadDocument = new CadCommandContext().CurrentDocument });
        }
        #endregion


    }
}
