namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The first page of the plot wizard; the other pages are its sub pages.
    /// </summary>
    public class StartPlotViewModel : PlotWizardPageViewModel
    {
        public StartPlotViewModel(PlotModel plotModel)
            : base("Plotten", plotModel)
        {
        }

        protected override string GetSummaryText()
        {
            return Title;
        }
    }
}
