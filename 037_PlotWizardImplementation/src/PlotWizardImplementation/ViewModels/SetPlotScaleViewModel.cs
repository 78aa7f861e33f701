using System.Collections.Generic;

namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page choosing the scale of the plot.
    /// </summary>
    public class SetPlotScaleViewModel : PlotWizardPageViewModel
    {
        public SetPlotScaleViewModel(PlotModel plotModel)
            : base("Maßstab", plotModel)
        {
        }

        public IEnumerable<double> Scales
        {
            get { return new double[] { 1, 5, 10, 20, 25, 50, 100, 200, 250, 500, 1000 }; }
        }

        /// <summary>
        /// The scale of the plot, 1:Scale.
        /// </summary>
        public double Scale
        {
            get { return PlotModel.Scale; }
            set { PlotModel.Scale = value; }
        }

        protected override string GetSummaryText()
        {
            return "1:" + Scale;
        }
    }
}
