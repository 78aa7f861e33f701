using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.Beschriftung.Repositories;
using ZalroZo.Engine;


namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    public class BeschriftungsVorlagenManagerViewModel : DialogViewModel
    {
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
        private bool SetAsStandardVorlageCanExecute()
        {
            return true;
        }
        
        private void RestoreStandardVorlagen()
        {
        }

        private void SaveAsStandardVorlagen()
        {
        }
        
        private void CreateVorlage()
        {
        }

        private void CreateNewVorlageFromCopy()
        {
        }

        private bool CanExecute()
        {
            return true;
        }

        private void DeleteVorlage()
        {
        }
        
        private void EditVorlage()
        {
        }
        #endregion

        #region public Functions
        public void RestoreInstalledVorlagen()
        {
        }
        #endregion
    }
}
