using System.Collections.ObjectModel;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel der sortierten Auswahl: Einträge wandern zwischen der Liste der verfügbaren und der gewählten.
    /// </summary>
    public class SortedSelectionViewModel : DialogViewModel
    {
        public SortedSelectionViewModel()
        {
            AvailableItems = new ObservableCollection<object>();
            SelectedItems = new ObservableCollection<object>();
            MoveNextCommand = new DelegateCommand<object>(parameter => Move(AvailableItems, SelectedItems));
            MovePreviousCommand = new DelegateCommand<object>(parameter => Move(SelectedItems, AvailableItems));
        }

        public ObservableCollection<object> AvailableItems { get; private set; }

        public ObservableCollection<object> SelectedItems { get; private set; }

        /// <summary>
        /// Der in der Liste der verfügbaren Einträge markierte Eintrag.
        /// </summary>
        public object SelectedAvailable { get; set; }

        /// <summary>
        /// Der Eintrag, den die Befehle verschieben.
        /// </summary>
        public object SelectedItem { get; set; }

        /// <summary>
        /// Verschiebt <see cref="SelectedItem"/> in die Liste der gewählten Einträge.
        /// </summary>
        public ICommand MoveNextCommand { get; private set; }

        /// <summary>
        /// Verschiebt <see cref="SelectedItem"/> zurück in die Liste der verfügbaren Einträge.
        /// </summary>
        public ICommand MovePreviousCommand { get; private set; }

        private void Move(ObservableCollection<object> from, ObservableCollection<object> to)
        {
            if (SelectedItem != null && from.Remove(SelectedItem))
            {
                to.Add(SelectedItem);
            }
        }
    }
}
