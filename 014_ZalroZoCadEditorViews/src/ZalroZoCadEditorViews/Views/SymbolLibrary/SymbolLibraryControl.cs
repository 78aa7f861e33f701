/*
 * Code-behind for the symbol library control, which holds an injected SymbolLibraryViewModel and
 * handles two filter box events. Focusing the filter box selects its text, and pressing Escape
 * asks the view model to clear the filter keyword.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;
using Unity;

namespace ZalroZo.CadEditor.Views.SymbolLibrary
{
    /// <summary>
    /// Interaktionslogik für SymbolLibraryControl
    /// </summary>
    public partial class SymbolLibraryControl : UserControl
    {
        [Dependency]
        public SymbolLibraryViewModel SymbolLibraryViewModel { get; set; }

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public SymbolLibraryControl()
        { 
            InitializeComponent();
        }

        /// <summary>
        /// HandleFilterTextBoxGotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting all text on focus means typing replaces the old filter instead of
            // appending to it.
            FilterTextBox.SelectAll();
        }

        private void FilterTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Uses the Unity-injected view model, which must be set before Escape is pressed.
                SymbolLibraryViewModel.ClearSymbolFilterKeyWord();
            }
        }
    }
}
