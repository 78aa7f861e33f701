using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.Beschriftung.Repositories;

namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    public class VorlagenPageViewModel : DialogViewModel
    {
        private bool _isVisible = true;
        private ObservableCollection<BeschriftungsVorlage> _availableVorlagen;
        private BeschriftungsVorlage _selectedVorlage;

        /// <summary>
        /// Die Seite der Vorlagen des Verzeichnisses.
        /// </summary>
        public VorlagenPageViewModel(string header, string vorlagenverzeichnis)
        {
            Header = header;
            Vorlagenverzeichnis = vorlagenverzeichnis;
            SetAvailableVorlagen();
        }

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
            get { return _availableVorlagen; }
            set
            {
                _availableVorlagen = value;
                OnPropertyChanged();
            }
        }

        private void SetAvailableVorlagen()
        {
            // Replaces the whole collection, and the setter raises the change notification so
            // views rebind.
            AvailableVorlagen = new ObservableCollection<BeschriftungsVorlage>(BeschriftungsvorlagenRepository.LoadVorlagen(Vorlagenverzeichnis));
        }

        public BeschriftungsVorlage SelectedVorlage
        {
            get { return _selectedVorlage; }
            set
            {
                _selectedVorlage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holt die mit dem Programm installierten Vorlagen in das Verzeichnis der Seite.
        /// </summary>
        public void RestoreInstalledVorlagen()
        {
            ÜbernimmVorlagen(BeschriftungsvorlagenRepository.InstallierteVorlagenVerzeichnis);
        }

        /// <summary>
        /// Speichert die Vorlagen des Verzeichnisses in das der Seite (gleichnamige werden ersetzt) und liest die Vorlagen
        /// der Seite neu.
        /// </summary>
        public void ÜbernimmVorlagen(string verzeichnis)
        {
            // The page folder may not exist yet.
            Directory.CreateDirectory(Vorlagenverzeichnis);
            foreach (BeschriftungsVorlage vorlage in BeschriftungsvorlagenRepository.LoadVorlagen(verzeichnis))
            {
                // Keeps the file name but moves it into the page folder. For example,
                // "D:\Vorlagen\A.ext" becomes "<Vorlagenverzeichnis>\A.ext".
                vorlage.FileName = Path.Combine(Vorlagenverzeichnis, Path.GetFileName(vorlage.FileName));
                vorlage.Save();
            }
            // Reloads from disk, so the list shows templates already in the folder together with
            // the copied ones.
            SetAvailableVorlagen();
        }

        /// <summary>
        /// Ob die Seite gezeigt wird (als Merker gehalten, damit das ViewModel ohne WPF auskommt).
        /// </summary>
        public Visibility IsVisible
        {
            get { return _isVisible ? Visibility.Visible : Visibility.Collapsed; }
            // Hidden and Collapsed both store false and read back as Collapsed.
            set { _isVisible = value == Visibility.Visible; }
        }

        #endregion
    }
}
