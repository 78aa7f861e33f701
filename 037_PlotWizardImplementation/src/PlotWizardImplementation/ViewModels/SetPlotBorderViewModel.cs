namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page setting the border of the sheets.
    /// </summary>
    public class SetPlotBorderViewModel : PlotWizardPageViewModel
    {
        public SetPlotBorderViewModel(PlotModel plotModel)
            : base("Rand", plotModel)
        {
        }

        /// <summary>
        /// The border left blank around the plotted part of each sheet, in mm.
        /// </summary>
        public double Border
        {
            get { return PlotModel.Border; }
            set { PlotModel.Border = value; }
        }

        protected override string GetSummaryText()
        {
            return Border + " mm";
        }
    }
}
