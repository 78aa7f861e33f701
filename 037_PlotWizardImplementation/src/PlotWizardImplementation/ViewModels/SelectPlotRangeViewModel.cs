using System.Globalization;
using System.Windows;

namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page where the window to plot is entered; it is shown only where a window is plotted.
    /// </summary>
    public class SelectPlotRangeViewModel : PlotWizardPageViewModel
    {
        public SelectPlotRangeViewModel(PlotModel plotModel)
            : base("Fenster", plotModel)
        {
        }

        /// <summary>
        /// The window in drawing units (metres): its lower left corner, width and height.
        /// </summary>
        public Rect Range
        {
            get { return PlotModel.Range; }
            set { PlotModel.Range = value; }
        }

        protected override bool IsPageEnabled()
        {
            return PlotModel.RangeType == PlotRangeType.Window;
        }

        protected override string GetSummaryText()
        {
            return Range.ToString(CultureInfo.CurrentCulture);
        }
    }
}
