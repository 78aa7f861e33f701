namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page choosing the format: landscape or portrait.
    /// </summary>
    public class SetPlotFormatViewModel : PlotWizardPageViewModel
    {
        public SetPlotFormatViewModel(PlotModel plotModel)
            : base("Format", plotModel)
        {
        }

        /// <summary>
        /// Whether the sheet lies across (landscape) or upright (portrait).
        /// </summary>
        public bool Landscape
        {
            get { return PlotModel.Landscape; }
            set { PlotModel.Landscape = value; }
        }

        protected override string GetSummaryText()
        {
            return Landscape ? "Querformat" : "Hochformat";
        }
    }
}
