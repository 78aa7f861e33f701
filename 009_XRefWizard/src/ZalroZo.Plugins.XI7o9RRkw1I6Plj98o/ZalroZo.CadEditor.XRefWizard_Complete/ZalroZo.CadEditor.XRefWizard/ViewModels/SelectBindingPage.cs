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

        }

        protected override void OnWizardCanceled()
        {

        }

        protected override void OnWizardCompleted()
        {
        }

        protected override bool IsPageValid()
        {
            return true;
        }

        protected override string GetSummaryText()
        {
            return null;
        }
        #endregion

    }
}
