/*
 * Builds a modal selection window in code: a description text above a combo box inside a padded
 * stack panel, with the cancel button shown and the window sized to its content. SelectSingle sets
 * the title, description and items, applies an optional preselection, then shows the dialog. It
 * returns the combo box selection only when ShowDialog returns true, and null on cancel or close.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.UI.WPF.Dialogs;

namespace ZalroZo.UI.WPF
{
    /// <summary>
    /// Der Auswahldialog des Studios: eine Liste in einem Kombinationsfeld, aus der der Benutzer ein Objekt wählt.
    /// </summary>
    public class StudioShellDialog : StudioBaseDialog, IComboBoxSelection
    {
        private readonly TextBlock _description = new TextBlock();
        private readonly ComboBox _comboBox = new ComboBox();

        public StudioShellDialog()
        {
            Title = "Bitte wählen Sie:";
            CancelButtonVisibility = System.Windows.Visibility.Visible;
            var panel = new StackPanel { Margin = new System.Windows.Thickness(8) };
            panel.Children.Add(_description);
            panel.Children.Add(_comboBox);
            Content = panel;
            SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        }

        /// <summary>
        /// Die Objekte, aus denen gewählt wird.
        /// </summary>
        public IEnumerable BindableItemSource
        {
            get { return _comboBox.ItemsSource; }
            set
            {
                _comboBox.ItemsSource = value;
                // Setting a new source moves the selection to the first entry, so pressing OK
                // without touching the list returns item 0.
                _comboBox.SelectedIndex = 0;
            }
        }

        public object Selection
        {
            get { return _comboBox.SelectedItem; }
        }

        public bool PopSelection()
        {
            return ShowDialog() == true;
        }

        public T SelectSingle<T>(IEnumerable<T> objectsToChooseFrom, string description, string title = "Bitte wählen Sie:",
                                 T selectedItem = null) where T : class
        {
            Title = title;
            _description.Text = description;
            // ToList enumerates the caller's sequence once, so the combo box binds to a fixed
            // snapshot rather than a lazy query.
            BindableItemSource = objectsToChooseFrom.ToList();
            if (selectedItem != null)
            {
                // This runs after the source is set, so it replaces the index-0 preselection made
                // by BindableItemSource.
                _comboBox.SelectedItem = selectedItem;
            }
            return PopSelection() ? Selection as T : null;
        }
    }
}
