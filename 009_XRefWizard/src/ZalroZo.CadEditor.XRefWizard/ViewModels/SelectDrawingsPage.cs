/*
 * Wizard page for choosing drawings: it keeps its own observable collection of file names, but its
 * summary is built from the view model's selection, and it never blocks navigation.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using ZalroZo.CadApi;
using VectorDraw.Professional.vdPrimaries;

namespace ZalroZo.CadEditor.XRefWizard.ViewModels
{
    /// <summary>
    /// View Model For Selecting Drawings 
    /// </summary>
    class SelectDrawingsPage : XRefWizardPage
    {

        #region Variables

        /// <summary>
        /// Collection Of Selected File Names
        /// </summary>
        private ObservableCollection<string>
        selectedDrawingFileNamesToImport = new ObservableCollection<string>();
        #endregion

        #region Properties


        public ObservableCollection<string> SelectedDrawingFileNamesToImport
        {
            get
            {
                return selectedDrawingFileNamesToImport;
            }
            set
            {
                // Swaps in a new collection without raising any change notification here, so
                // anything bound to the old instance keeps seeing that instance.
                selectedDrawingFileNamesToImport = value;
            }
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Check Whether Page Is Valid Or Not
        /// </summary>
        /// <returns></returns>
        protected override bool IsPageValid()
        {
            return true;
        }

        protected override string GetSummaryText()
        {
            // Joins the Name of each selected item with ", "; no selection gives an empty string.
            return string.Join(", ", this.XRefViewModel.SelectedDrawingFileNamesToImport.Select(drawingItem => drawingItem.Name));
        }
        #endregion

    }
}
