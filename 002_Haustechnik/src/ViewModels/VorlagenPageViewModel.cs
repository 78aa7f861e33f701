using System.Collections.ObjectModel;
using System.Windows;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.Beschriftung.Repositories;

namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    public class VorlagenPageViewModel : DialogViewModel
    {
        #region Public Properties

        public string Vorlagenverzeichnis
        {
            get;
            set;
        }

        public string Header
        {
            get;
            set;
        }

        public ObservableCollection<BeschriftungsVorlage> AvailableVorlagen
        {
            get;
            set;
        }

        private void SetAvailableVorlagen()
        {
        }

        public BeschriftungsVorlage SelectedVorlage
        {
            get;
            set;
        }

        public void RestoreInstalledVorlagen()
        {
        }

        public Visibility IsVisible
        {
            get;
            set;
        }

        #endregion
    }
}
