using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace ZalroZo.CadEditor.XRefWizard.ViewModels
{
    /// <summary>
    /// For Arranging Levels Page
    /// It Calculates Position Of Referenced Database
    /// </summary>
    class ArangeLevelsPage : XRefWizardPage
    {
        #region Overridden Methods

        protected override bool IsPageValid()
        {
            return true;
        }


        protected override string GetSummaryText()
        {
            // Range and ArrangeVertical share one value, so either name may be shown for it.
            return this.XRefViewModel.ArrangeType.ToString();
        }
        #endregion

    }
}
