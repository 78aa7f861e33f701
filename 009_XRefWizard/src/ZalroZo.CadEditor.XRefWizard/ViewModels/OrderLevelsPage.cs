/*
 * Wizard page for floor ordering: activating it recalculates the view model's available floors, it
 * never blocks navigation, and its summary lists the sorted drawings with their floor labels.
 */
using System.Linq;
using Talrovel.Util.WPF.Wizards.ViewModels;

namespace ZalroZo.CadEditor.XRefWizard.ViewModels
{
    /// <summary>
    /// Page For Ordering Levels According To Max Y Or X Coordinates
    /// </summary>
    class OrderLevelsPage : XRefWizardPage
    {

        #region Overridden Methods

        protected override void OnActivatePage()
        {
            this.XRefViewModel.RecalculateAvailableFloors();
        }


        protected override bool IsPageValid()
        {
            return true;
        }


        protected override string GetSummaryText()
        {
            // Each drawing becomes "label: name", and the entries are joined by ", "; an empty
            // list gives an empty string.
            return string.Join(", ", this.XRefViewModel.XrefModel.SortedDrawingFileNamesToImport.Select(drawingItem => drawingItem.Floor.FloorLabel + ": " + drawingItem.Name));
        }


        #endregion

    }
}
