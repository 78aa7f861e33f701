/*
 * Backs the layout management dialog for one report model. It holds the shown layouts and the
 * current selection. It exposes commands to copy, create, delete and edit layouts. Copy, delete
 * and edit are enabled only while a layout is selected, and each changes both the layout file and
 * the shown collection. Editing hands the model and layout back to the print service, which opens
 * the designer.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;

namespace Talrovel.Services.Reporting.ListAndLabel.ViewModels
{
    public partial class LayoutVerwaltungViewModel
    {
        private readonly ListAndLabelPrintService _listAndLabelPrintService;

        private readonly object _reportModel;

        public ObservableCollection<ReportLayout> AvailableReportLayouts { get; set; }
        public  ICommand CopyReportLayoutCommand { get; set; }
        public ICommand CreateReportLayoutCommand { get; set; }
        public  ICommand DeleteReportLayoutCommand { get; set; }
        public  ICommand EditReportLayoutCommand { get; set; }

        public ReportLayout SelectedReportLayout { get; set; }

        /// <summary>
        /// The copy is named "Kopie von &lt;ReportId&gt;"; File.Copy throws if the target file
        /// already exists, and then nothing is added to the list.
        /// </summary>
        private void CopyReportLayout()
        {
            var newReportLayout = NewReportLayout(string.Format("Kopie von {0}", SelectedReportLayout.ReportId));
            File.Copy(SelectedReportLayout.LayoutFileName, newReportLayout.LayoutFileName);
            AvailableReportLayouts.Add(newReportLayout);
        }

        private void DeleteReportLayout()
        {
            // The file is removed only when a path is set, but the entry always leaves the list.
            if (!string.IsNullOrEmpty(SelectedReportLayout.LayoutFileName))
                File.Delete(SelectedReportLayout.LayoutFileName);
            AvailableReportLayouts.Remove(SelectedReportLayout);
        }

        internal void EditReportLayout()
        {
            _listAndLabelPrintService.DesignReport(_reportModel, SelectedReportLayout);
        }

        /// <summary>
        /// The copy, delete and edit commands share the same predicate, so they stay disabled until
        /// SelectedReportLayout is set.
        /// </summary>
        internal LayoutVerwaltungViewModel(
            ListAndLabelPrintService listAndLabelPrintService, 
            object reportModel)
        {

            _reportModel = reportModel;
            _listAndLabelPrintService = listAndLabelPrintService;

            CopyReportLayoutCommand =new DelegateCommand(
                CopyReportLayout, 
                () => SelectedReportLayout != null);
            CreateReportLayoutCommand = new DelegateCommand(CreateReportLayout);
            DeleteReportLayoutCommand = new DelegateCommand(
                DeleteReportLayout,
                () => SelectedReportLayout != null);
            EditReportLayoutCommand = new DelegateCommand(
                EditReportLayout,
                () => SelectedReportLayout != null);
        }
    }
}
