namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page choosing the target of the plot: the device or a file.
    /// </summary>
    public class SetPlotTargetViewModel : PlotWizardPageViewModel
    {
        public SetPlotTargetViewModel(PlotModel plotModel)
            : base("Ziel", plotModel)
        {
        }

        /// <summary>
        /// Whether the plot goes into the file rather than to the device.
        /// </summary>
        public bool PlotToFile
        {
            get { return PlotModel.PlotToFile; }
            set { PlotModel.PlotToFile = value; }
        }

        public string FileName
        {
            get { return PlotModel.FileName; }
            set { PlotModel.FileName = value; }
        }

        protected override string GetSummaryText()
        {
            return PlotToFile ? FileName : PlotModel.Device;
        }
    }
}
