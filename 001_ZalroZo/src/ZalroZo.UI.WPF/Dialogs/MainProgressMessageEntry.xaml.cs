using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Talrovel.Services.UserInterface;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Der Eintrag für Fortschrittsmeldungen in der Statusleiste des Hauptfensters: der Fortschrittsanzeiger
    /// (<see cref="IProgressIndicator"/>) der Anwendung. Er zeigt, solange er sichtbar geschaltet ist, die
    /// Beschreibung und den Fortschritt des laufenden Vorgangs; "Abbrechen" setzt <see cref="IsCanceled"/>.
    /// </summary>
    public partial class MainProgressMessageEntry : IProgressIndicator, INotifyPropertyChanged
    {
        private bool _isWorkShown;
        private bool _isCancelButtonEnabled;
        private bool _isIndeterminate;
        private string _description;
        private int _progressValue;
        private int _progressMaximum;
        private int _progressMinimum;

        public MainProgressMessageEntry()
        {
            InitializeComponent();
            _Panel.DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Ob ein Vorgang angezeigt wird (<see cref="IProgressIndicator.IsVisible"/>).
        /// </summary>
        public bool IsWorkShown
        {
            get { return _isWorkShown; }
            private set { _isWorkShown = value; OnPropertyChanged(); }
        }

        bool IProgressIndicator.IsVisible
        {
            set { IsWorkShown = value; }
        }

        public bool IsCancelButtonEnabled
        {
            get { return _isCancelButtonEnabled; }
            set { _isCancelButtonEnabled = value; OnPropertyChanged(); }
        }

        public bool IsCanceled { get; set; }

        public bool IsIndeterminate
        {
            get { return _isIndeterminate; }
            set { _isIndeterminate = value; OnPropertyChanged(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; OnPropertyChanged(); }
        }

        public int ProgressValue
        {
            get { return _progressValue; }
            set { _progressValue = value; OnPropertyChanged(); }
        }

        public int ProgressMaximum
        {
            get { return _progressMaximum; }
            set { _progressMaximum = value; OnPropertyChanged(); }
        }

        public int ProgressMinimum
        {
            get { return _progressMinimum; }
            set { _progressMinimum = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Zeigt einen neuen Vorgang an; ohne Schrittzahl ist sein Fortschritt unbestimmt.
        /// </summary>
        public void StartWork(string description = "In Arbeit...", int progressMaximum = 0)
        {
            IsCanceled = false;
            Description = description;
            ProgressMinimum = 0;
            ProgressValue = 0;
            ProgressMaximum = progressMaximum;
            IsIndeterminate = progressMaximum == 0;
            IsWorkShown = true;
        }

        /// <summary>
        /// Ein Schritt weiter, auf Wunsch mit neuer Beschreibung.
        /// </summary>
        public void StepNext(string description = null)
        {
            if (description != null)
            {
                Description = description;
            }
            ProgressValue++;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            IsCanceled = true;
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
