using System.IO;

namespace Talrovel.Services.Reporting.ListAndLabel.ViewModels
{
    public partial class LayoutVerwaltungViewModel
    {
        /// <summary>
        /// Legt ein neues Layout des Berichtsmodells an und öffnet es im Designer, der seine Layoutdatei schreibt.
        /// </summary>
        private void CreateReportLayout()
        {
            var newReportLayout = NewReportLayout("Neues Layout");
            AvailableReportLayouts.Add(newReportLayout);
            SelectedReportLayout = newReportLayout;
            EditReportLayout();
        }

        /// <summary>
        /// Ein Layout des Berichtsmodells mit einer noch nicht vergebenen Layoutdatei im Layoutordner des Modells
        /// ("Name.lst", sonst "Name (2).lst", ...).
        /// </summary>
        private ReportLayout NewReportLayout(string reportId)
        {
            string folder = _listAndLabelPrintService.LayoutRepository.GetReportLayoutFolder(_reportModel);
            Directory.CreateDirectory(folder);

            string layoutFileName = Path.Combine(folder, reportId + ".lst");
            for (int number = 2; File.Exists(layoutFileName); number++)
            {
                layoutFileName = Path.Combine(folder, string.Format("{0} ({1}).lst", reportId, number));
            }

            return new ReportLayout
            {
                ReportId = Path.GetFileNameWithoutExtension(layoutFileName),
                LayoutFileName = layoutFileName,
                LocalizedName = Path.GetFileNameWithoutExtension(layoutFileName),
                ReportModelType = _reportModel.GetType()
            };
        }
    }
}
