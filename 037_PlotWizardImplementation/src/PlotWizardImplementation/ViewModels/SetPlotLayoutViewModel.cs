using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.vdObjects;
using ZalroZo.CadApi.Commands;

namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// The page choosing the layout of the drawing that is plotted.
    /// </summary>
    public class SetPlotLayoutViewModel : PlotWizardPageViewModel
    {
        public SetPlotLayoutViewModel(PlotModel plotModel)
            : base("Layout", plotModel)
        {
        }

        /// <summary>
        /// The layouts of the active drawing: its model space and its paper space layouts.
        /// </summary>
        public IEnumerable<string> Layouts
        {
            get
            {
                vdDocument document = new CadCommandContext().CurrentDocument.IntViewer.GetActivePaperSpaceDocument().Document;
                return new[] { document.Model.Name }.Concat(document.Layouts.Select(layout => layout.Name));
            }
        }

        public string Layout
        {
            get { return PlotModel.Layout; }
            set { PlotModel.Layout = value; }
        }

        protected override string GetSummaryText()
        {
            return Layout;
        }
    }
}
