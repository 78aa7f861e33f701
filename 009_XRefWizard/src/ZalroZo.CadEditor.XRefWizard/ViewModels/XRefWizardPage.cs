using Talrovel.Util.WPF.Wizards.ViewModels;

namespace ZalroZo.CadEditor.XRefWizard.ViewModels
{
    /// <summary>
    /// Base Page ViewModel For X-Ref Wizard
    /// </summary>
    class XRefWizardPage : WizardPageViewModel
    {
        #region Properties

        /// <summary>
        /// View Model For X-Ref Wizard
        /// </summary>
        public XRefViewModel XRefViewModel { get; set; }

        #endregion
        #region Overridden Methods

        protected override string GetSummaryText()
        {
            return null;
        }

        protected override bool IsPageValid()
        {
            return true;
        }
        #endregion

    }
}
