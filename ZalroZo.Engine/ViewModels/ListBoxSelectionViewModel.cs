using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel der Listenauswahl: die Objekte zur Auswahl, ihre Beschreibung und die gewählten.
    /// </summary>
    public class ListBoxSelectionViewModel : DialogViewModel
    {
        /// <summary>
        /// Die textuelle Beschreibung der Objekte.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Die Objekte zur Auswahl.
        /// </summary>
        public IList<object> Items { get; set; }

        /// <summary>
        /// Gibt an, ob der Benutzer mehrere Objekte wählen kann.
        /// </summary>
        public bool IsMultipleSelection { get; set; }

        /// <summary>
        /// Die gewählten Objekte.
        /// </summary>
        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();
    }
}
