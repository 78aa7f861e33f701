/*
 * Dialog for managing labelling templates, with one page for the standard templates and, when a
 * project is open, a second page for that project's templates. Every command works on ActivePage,
 * which starts as the last page. The commands create a new template or a copy, delete one, edit
 * one through the editor dialog, restore the installed templates, or copy templates between the
 * standard page and the active page. New templates are written to the active page's folder and
 * then added to its list and selected. OK hands the active page's selection out through
 * SelectedVorlage.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.Beschriftung.Repositories;
using ZalroZo.Engine;


namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    public class BeschriftungsVorlagenManagerViewModel : DialogViewModel
    {
        /// <summary>
        /// Die Verwaltung der Vorlagen: eine Seite mit den Standardvorlagen und, wenn ein Projekt offen ist, eine mit den
        /// Vorlagen des Projekts (die aktive).
        /// </summary>
        public BeschriftungsVorlagenManagerViewModel()
        {
            VorlagenPages = new ObservableCollection<VorlagenPageViewModel> { new VorlagenPageViewModel("Standardvorlagen", BeschriftungsvorlagenRepository.VorlagenVerzeichnis) };
            if (Workspace.ActiveProject != null)
            {
                // The project folder is the standard folder plus the project file name without its
                // extension, so a project file named Haus with any extension gives the subfolder
                // Haus.
                VorlagenPages.Add(new VorlagenPageViewModel("Projektvorlagen", Path.Combine(BeschriftungsvorlagenRepository.VorlagenVerzeichnis, Path.GetFileNameWithoutExtension(Workspace.ActiveProject.FullName))));
            }
            ActivePage = VorlagenPages.Last();
            CreateVorlageCommand = new DelegateCommand(CreateVorlage);
            // Copy, delete and edit can run only while the active page has a selected template, as
            // CanExecute checks.
            CreateNewVorlageFromCopyCommand = new DelegateCommand(CreateNewVorlageFromCopy, CanExecute);
            DeleteVorlageCommand = new DelegateCommand(DeleteVorlage, CanExecute);
            EditVorlageCommand = new DelegateCommand(EditVorlage, CanExecute);
            RestoreInstalledVorlagenCommand = new DelegateCommand(RestoreInstalledVorlagen);
            SaveAsStandardVorlagenCommand = new DelegateCommand(SaveAsStandardVorlagen, SetAsStandardVorlageCanExecute);
            RestoreStandardVorlagenCommand = new DelegateCommand(RestoreStandardVorlagen);
        }

        #region Public Properties

        public ObservableCollection<VorlagenPageViewModel> VorlagenPages
        {
            get;
            set;
        }

        public VorlagenPageViewModel ActivePage
        {
            get;
            set;
        }

        public BeschriftungsVorlagenSelectorViewModel VorlagenSelectorViewModel
        {
            get;
            set;
        }

        public object SelectedItem
        {
            get;
            set;
        }

        public BeschriftungsVorlage SelectedVorlage
        {
            get;
            set;
        }

        public ICommand CreateVorlageCommand
        {
            get;
            set;
        }

        public ICommand CreateNewVorlageFromCopyCommand
        {
            get;
            set;
        }

        public ICommand DeleteVorlageCommand
        {
            get;
            set;
        }

        public ICommand EditVorlageCommand
        {
            get;
            set;
        }

        public ICommand SetAsDefaultVorlageCommand
        {
            get;
            set;
        }

        public ICommand RestoreInstalledVorlagenCommand
        {
            get;
            set;
        }

        public ICommand SaveAsStandardVorlagenCommand
        {
            get;
            set;
        }

        public ICommand RestoreStandardVorlagenCommand
        {
            get;
            set;
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Always returns true, so saving as standard templates is never disabled.
        /// </summary>
        private bool SetAsStandardVorlageCanExecute()
        {
            return true;
        }
        
        private void RestoreStandardVorlagen()
        {
            // Standard templates go into the active page's folder; when only the standard page
            // exists, source and target are the same folder.
            ActivePage.ÜbernimmVorlagen(VorlagenPages[0].Vorlagenverzeichnis);
        }

        private void SaveAsStandardVorlagen()
        {
            // The reverse direction: the active page's templates are written into the standard
            // page's folder, and the standard page reloads its list.
            VorlagenPages[0].ÜbernimmVorlagen(ActivePage.Vorlagenverzeichnis);
        }
        
        private void CreateVorlage()
        {
            // The template and its file both take the name NeuerVorlageName.
            SpeichereNeueVorlage(BeschriftungsVorlage.CreateBeschriftungsvorlage(BeschriftungsVorlage.NeuerVorlageName), BeschriftungsVorlage.NeuerVorlageName);
        }

        private void CreateNewVorlageFromCopy()
        {
            // A selected template named "Heizung" gives "Kopie von Heizung", which also becomes
            // the file name.
            string name = "Kopie von " + ActivePage.SelectedVorlage.Name;
            SpeichereNeueVorlage(ActivePage.SelectedVorlage.CreateCopy(name), name);
        }

        private bool CanExecute()
        {
            return ActivePage.SelectedVorlage != null;
        }

        private void DeleteVorlage()
        {
            // With no selection there is nothing to delete.
            if (ActivePage.SelectedVorlage == null)
            {
                return;
            }
            // The file goes first, then the list entry; the selection is cleared last, so
            // SelectedVorlage is still set for both earlier calls.
            ActivePage.SelectedVorlage.Delete();
            ActivePage.AvailableVorlagen.Remove(ActivePage.SelectedVorlage);
            ActivePage.SelectedVorlage = null;
        }
        
        private void EditVorlage()
        {
            // Save is called only when the editor dialog returns true.
            if (new BeschriftungsVorlagenEditorViewModel { BeschriftungsVorlage = ActivePage.SelectedVorlage }.ShowDialog() == true)
            {
                ActivePage.SelectedVorlage.Save();
            }
        }

        /// <summary>
        /// Speichert die neue Vorlage unter ihrem Namen im Verzeichnis der aktiven Seite und wählt sie dort aus.
        /// </summary>
        private void SpeichereNeueVorlage(BeschriftungsVorlage vorlage, string name)
        {
            // CreateDirectory does nothing when the folder exists, and it creates the project
            // subfolder on first use.
            Directory.CreateDirectory(ActivePage.Vorlagenverzeichnis);
            vorlage.FileName = Path.Combine(ActivePage.Vorlagenverzeichnis, name + BeschriftungsVorlage.FileExtension);
            vorlage.Save();
            ActivePage.AvailableVorlagen.Add(vorlage);
            ActivePage.SelectedVorlage = vorlage;
        }

        /// <summary>
        /// Übernimmt die auf der aktiven Seite gewählte Vorlage als Ergebnis des Dialogs.
        /// </summary>
        protected override void OkButtonClick()
        {
            // Gets null when nothing is selected on the active page.
            SelectedVorlage = ActivePage.SelectedVorlage;
        }
        #endregion

        #region public Functions
        public void RestoreInstalledVorlagen()
        {
            // Delegates to the active page, so installed templates land only in that page's
            // folder.
            ActivePage.RestoreInstalledVorlagen();
        }
        #endregion
    }
}
