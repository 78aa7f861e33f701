using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Die Registerkarte der Haustechnik im Menüband des Studios.
    /// </summary>
    public class HaustechnikTabViewModel
    {
        public HaustechnikTabViewModel(string header)
        {
            Header = header;
        }

        public string Header { get; private set; }
    }

    /// <summary>
    /// Die Gruppe des Rohrnetzes in der Registerkarte der Haustechnik: ihre Schaltflächen.
    /// </summary>
    public class RohrnetzRibbonGroupViewModel
    {
        public RohrnetzRibbonGroupViewModel()
        {
            CalcTreeButtonViewModel = new ToggleButtonViewModel();
        }

        /// <summary>
        /// Die Schaltfläche, die den Berechnungsbaum des Rohrnetzes zeigt oder verbirgt.
        /// </summary>
        public ToggleButtonViewModel CalcTreeButtonViewModel { get; private set; }
    }

    /// <summary>
    /// Eine Schaltfläche, die gedrückt bleibt.
    /// </summary>
    public class ToggleButtonViewModel : INotifyPropertyChanged
    {
        bool _IsChecked;

        public ToggleButtonViewModel()
        {
            ExecuteButtonClickedSubject = new ButtonClickedSubject();
        }

        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsChecked"));
            }
        }

        /// <summary>
        /// Meldet den Beobachtern der Schaltfläche, dass sie angeklickt wurde.
        /// </summary>
        public ButtonClickedSubject ExecuteButtonClickedSubject { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Meldet den Beobachtern einer Schaltfläche die Klicks auf sie.
    /// </summary>
    public class ButtonClickedSubject
    {
        public event System.EventHandler Clicked;

        /// <summary>
        /// Meldet einen Klick.
        /// </summary>
        public void Execute()
        {
            Clicked?.Invoke(this, System.EventArgs.Empty);
        }
    }

    /// <summary>
    /// Das Menüband des Studios: seine Registerkarten.
    /// </summary>
    public interface IRibbonTabService
    {
        ObservableCollection<object> RibbonTabs { get; }

        /// <summary>
        /// Gibt an, ob das Menüband sichtbar ist.
        /// </summary>
        bool IsRibbonVisible { get; set; }
    }

    /// <summary>
    /// Das Menüband des Studios, in das die Befehle der Haustechnik ihre Registerkarten legen.
    /// </summary>
    public class ToolbarService : IRibbonTabService
    {
        readonly ObservableCollection<object> _RibbonTabs = new ObservableCollection<object>();

        public ObservableCollection<object> RibbonTabs
        {
            get { return _RibbonTabs; }
        }

        public bool IsRibbonVisible { get; set; }
    }
}
