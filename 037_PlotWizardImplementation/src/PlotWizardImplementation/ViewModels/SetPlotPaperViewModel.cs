/*
 * Offers every ISO A paper of PlotPaper and keeps the chosen one on the shared PlotModel, whose
 * Plot takes the sheet sides from it.
 */
using System;
using System.Collections;

namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page choosing the paper.
    /// </summary>
    public class SetPlotPaperViewModel : PlotWizardPageViewModel
    {
        public SetPlotPaperViewModel(PlotModel plotModel)
            : base("Papier", plotModel)
        {
        }

        public IEnumerable Papers
        {
            // PlotModel looks up the value and the next one in its side table; A4, index 4, uses
            // 297 and 210.
            get { return Enum.GetValues(typeof(PlotPaper)); }
        }

        public PlotPaper Paper
        {
            get { return PlotModel.Paper; }
            set { PlotModel.Paper = value; }
        }

        protected override string GetSummaryText()
        {
            // The enum name, e.g. "A4".
            return Paper.ToString();
        }
    }
}
