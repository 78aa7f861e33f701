using System.Collections.Generic;
using System.Linq;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Die Listenauswahl des Studios: zeigt die Objekte über den Dialogdienst in der ListBoxControl
    /// (<see cref="ListBoxSelectionViewModel"/>).
    /// </summary>
    public class ListBoxSelection : IListBoxSelection
    {
        public T SelectSingle<T>(IEnumerable<T> objectsToChooseFrom, string description, string title = "Bitte wählen Sie:") where T : class
        {
            IEnumerable<T> selection = Select(objectsToChooseFrom, description, title, false);
            return selection == null ? null : selection.First();
        }

        public IEnumerable<T> SelectMultiple<T>(IEnumerable<T> objectsToChooseFrom, string description, string title = "Bitte wählen Sie:") where T : class
        {
            return Select(objectsToChooseFrom, description, title, true);
        }

        /// <summary>
        /// Zeigt die Auswahl; die gewählten Objekte, <c>null</c>, wenn der Benutzer abbricht oder keins wählt.
        /// </summary>
        private static IEnumerable<T> Select<T>(IEnumerable<T> objectsToChooseFrom, string description, string title, bool multiple) where T : class
        {
            var viewModel = new ListBoxSelectionViewModel { DisplayName = title, Description = description, Items = objectsToChooseFrom.ToList<object>(), IsMultipleSelection = multiple };
            return viewModel.ShowDialog() == true && viewModel.SelectedItems.Any() ? viewModel.SelectedItems.Cast<T>().ToList() : null;
        }
    }
}
