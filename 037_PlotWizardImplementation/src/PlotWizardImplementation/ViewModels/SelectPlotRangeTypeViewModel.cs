using System;
using System.Collections;

namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page choosing whether the extents of the drawing or a window of it is plotted.
    /// </summary>
    public class SelectPlotRangeTypeViewModel : PlotWizardPageViewModel
    {
        public SelectPlotRangeTypeViewModel(PlotModel plotModel)
            : base("Plotbereich", plotModel)
        {
        }

        public IEnumerable RangeTypes
        {
            get { return Enum.GetValues(typeof(PlotRangeType)); }
        }

        public PlotRangeType RangeType
        {
            get { return PlotModel.RangeType; }
            set { PlotModel.RangeType = value; }
        }

        protected override string GetSummaryText()
        {
            return RangeType.ToString();
        }
    }
}
