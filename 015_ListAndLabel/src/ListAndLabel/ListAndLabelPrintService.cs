/*
 * Prints and designs List & Label reports for any model object, using layout files (*.lst) found
 * in a folder named after the model's runtime type, beside the executing assembly. Printing
 * without a chosen layout lists the layouts first. If there are none, it opens the layout
 * management dialog. If there are several, it asks the user to pick one. Each print or design run
 * builds its own ListLabel instance bound to the model and disposes it afterwards. A user cancel
 * inside List & Label is swallowed rather than reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using  Talrovel.Services.Reporting.Views;
using combit.ListLabel20;
using Talrovel.Services.Reporting.ListAndLabel.ViewModels;
using Talrovel.Services.UserInterface.StandardDialogs;
using Talrovel.Services.UserInterface;
using combit.ListLabel20.DataProviders;
using System.Collections.ObjectModel;

namespace Talrovel.Services.Reporting.ListAndLabel
{
    internal partial class ListAndLabelPrintService : IPrintService
    {
        /// <summary>
        /// Only consulted when more than one layout is available; a single layout is used without
        /// asking.
        /// </summary>
        private readonly IComboBoxSelection _listBoxSelectionDialog;
        private readonly IStatusBar _statusBar;
        internal LayoutRepository LayoutRepository { get; set; }

        public ListAndLabelPrintService(LayoutRepository layoutRepository, IComboBoxSelection userSelectionDialog, IStatusBar statusBar)
        {
            _statusBar = statusBar;
            _listBoxSelectionDialog = userSelectionDialog;

            LayoutRepository = layoutRepository;
        }

		/// <summary>
		/// The repository uses yield, so the folder is read again on every enumeration and picks up
		/// layouts added or deleted in the meantime.
		/// </summary>
		public IEnumerable<ReportLayout> GetReportLayouts(object reportModel)
		{
			return LayoutRepository.GetReportLayouts(reportModel);
		}

		/// <summary>
		/// Does nothing more when no layout comes back, which covers both the user declining a
		/// choice and the empty-folder case where the management dialog was shown instead.
		/// </summary>
		public void PrintReport(object reportModel)
        {
            ReportLayout reportLayout = GetLayout(reportModel);
            if (reportLayout != null)
                PrintReport(reportModel, reportLayout);
        }

        public void PrintReport(object reportModel, string reportId)
        {
            // ReportId is the file name without extension, e.g. "Invoice.lst" matches "Invoice";
            // string == is case-sensitive, and an unmatched id prints nothing.
            ReportLayout reportLayout = GetReportLayouts(reportModel).FirstOrDefault(layout => layout.ReportId == reportId);
            if (reportLayout != null)
                PrintReport(reportModel, reportLayout);
        }

        public void PrintReport(object reportModel, ReportLayout reportLayout)
        {
            using (var list = CreateListLabel(reportModel))
            {
                try
                {
					 // LL_User_Aborted_Exception is caught so that cancelling inside List & Label
					 // ends quietly instead of propagating.
					 list.Print(LlProject.List, reportLayout.LayoutFileName, false);
                }
                catch (LL_User_Aborted_Exception)
                {
                    //ignored
                }
            }
        }

        public void VerwalteReportLayouts(object reportModel)
        {
	        new LayoutVerwaltungDialog
	        {
				// The dialog receives a separate ObservableCollection filled from the folder, and
				// ShowDialog blocks until the user closes it.
				ViewModel = new LayoutVerwaltungViewModel(this, reportModel)
				{
					AvailableReportLayouts = new ObservableCollection<ReportLayout>(GetReportLayouts(reportModel))
				}
	        }.ShowDialog();
        }

        /// <summary>
        /// DataMember is the model type's simple name, e.g. a model of type InvoiceModel yields
        /// "InvoiceModel", the same name that picks the layout folder.
        /// </summary>
        private ListLabel CreateListLabel(object datasource)
        {
            return new ListLabel
                {
                    LicensingInfo = "<LICENSING_INFO>",
                    AutoMasterMode = LlAutoMasterMode.AsFields,
                    NewDataBindingMode = false,
                    DataSource = new ObjectDataProvider(datasource){FlattenStructure = true},
                    DataMember = datasource.GetType().Name
                };
        }

        internal ReportLayout GetLayout(object reportModel)
        {
	        // Materialised once so the folder is scanned a single time for both the emptiness
	        // check and the selection.
	        var reportLayouts = GetReportLayouts(reportModel).ToList();
			if (!reportLayouts.Any())
			{
				VerwalteReportLayouts(reportModel);
				return null;
			}

	        return ShowLayoutSelectionDialog(reportLayouts.ToArray());
        }

        internal ReportLayout ShowLayoutSelectionDialog(ReportLayout[] availableLayouts)
        {
            // Callers pass a non-empty array; with several layouts the dialog preselects the first
            // one.
            if (availableLayouts.Count() == 1)
                return availableLayouts.Single();
            return _listBoxSelectionDialog.SelectSingle(availableLayouts, "Was möchten Sie drucken?",
                                                        "Bitte wählen Sie:", availableLayouts.First());
        }

        /// <summary>
        /// Uses the same ListLabel setup as printing, so the designer works against the same data
        /// binding that printing uses.
        /// </summary>
        internal void DesignReport(object reportModel, ReportLayout reportLayout)
        {
            using (var list = CreateListLabel(reportModel))
            {
                try
                {
                    list.Design("", LlProject.List, reportLayout.LayoutFileName, false);    
                }
                catch (LL_User_Aborted_Exception)
                {
                    //ignored
                }
            }
        }


        
    }

    internal class LayoutRepository
    {
		internal IEnumerable<ReportLayout> GetReportLayouts(object reportModel)
		{
			var reportSpecificFolder = GetReportLayoutFolder(reportModel);

			// A missing folder yields an empty sequence rather than throwing.
			if (!System.IO.Directory.Exists(reportSpecificFolder))
				yield break;

			var reportLayoutFilePaths = System.IO.Directory.GetFiles(reportSpecificFolder, "*.lst");

			foreach (var reportLayoutFilePath in reportLayoutFilePaths)
			{
				// ReportId and LocalizedName are both the bare file name, while LayoutFileName
				// keeps the full path used for printing and file operations.
				yield return new ReportLayout
								 {
									 ReportId = System.IO.Path.GetFileNameWithoutExtension(reportLayoutFilePath),
									 LayoutFileName = reportLayoutFilePath,
									 LocalizedName = System.IO.Path.GetFileNameWithoutExtension(reportLayoutFilePath),
									 ReportModelType = reportModel.GetType()
								 };
			}
		}

		/// <summary>
		/// Der Ordner der Layouts eines Berichtsmodells: ReportLayouts\&lt;Typname des Modells&gt; neben der Assembly.
		/// </summary>
		internal string GetReportLayoutFolder(object reportModel)
		{
			var executingPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
			var layoutFilesFolder = System.IO.Path.GetDirectoryName(executingPath);

			const string cPrintFolderName = "ReportLayouts";
			var printFolder = System.IO.Path.Combine(layoutFilesFolder, cPrintFolderName);

			// Only the simple type name is used, so two model types with the same name in
			// different namespaces share one folder.
			return System.IO.Path.Combine(printFolder, reportModel.GetType().Name);
		}
    }
}
