/*
 * Wizard page for the binding type that also records whether the wizard finished: activating this
 * page or cancelling clears the model's IsWizardCompleted flag, and completing the wizard sets it.
 */
using System;

using ZalroZo.CadApi;
using ZalroZo.CadEditor.XRefWizard.Enums;

namespace ZalroZo.CadEditor.XRefWizard.ViewModels
{
    /// <summary>
    /// View Model For X-Ref Binding Type Selection
    /// </summary>
    class SelectBindingPage : XRefWizardPage
    {

        #region Overridden Methods

        protected override void OnActivatePage()
        {
            this.XRefViewModel.XrefModel.IsWizardCompleted = false;
        }

        protected override void OnWizardCanceled()
        {
            this.XRefViewModel.XrefModel.IsWizardCompleted = false;
        }

        protected override void OnWizardCompleted()
        {
            this.XRefViewModel.XrefModel.IsWizardCompleted = true;
        }

        protected override bool IsPageValid()
        {
            return true;
        }

        protected override string GetSummaryText()
        {
            // Prints the enum member's name; AsXref and AsBlock share values with the Bind names,
            // so which of the two names is printed is not fixed.
            return this.XRefViewModel.BindingType.ToString();
        }
        #endregion

    }
}
