using Talrovel.Util.WPF.Wizards.ViewModels;
using ZalroZo.CadEditor.XRefWizard.Resources;

namespace ZalroZo.CadEditor.XRefWizard.ViewModels
{
    /// <summary>
    /// Base Page ViewModel For X-Ref Wizard
    /// </summary>
    class XRefWizardPage : WizardPageViewModel
    {
        #region Constructors

        /// <summary>
        /// A page of the wizard, titled with the wizard's title.
        /// </summary>
        public XRefWizardPage()
            : base(XRefWizardStrings.WizardTitle)
        {
        }

        #endregion
        #region Properties

        /// <summary>
        /// View Model For X-Ref Wizard
        /// </summary>
        public XRefViewModel XRefViewModel { get; set; }

        #endregion
        #region Overridden Methods

        /// <summary>
        /// No summary by default; pages override this to describe their choice.
        /// </summary>
        protected override string GetSummaryText()
        {
            return null;
        }

        /// <summary>
        /// Every page is valid unless a subclass overrides this.
        /// </summary>
        protected override bool IsPageValid()
        {
            return true;
        }
        #endregion

    }
}
