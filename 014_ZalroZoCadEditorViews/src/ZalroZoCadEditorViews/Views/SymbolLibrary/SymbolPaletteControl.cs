/*
 * Code-behind for the symbol palette control, which holds a Unity-injected SymbolLibraryViewModel
 * and selects the whole filter text when the filter box gains focus.
 */
using System.Windows;
using System.Windows.Controls;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;
using Unity;

namespace ZalroZo.CadEditor.Views.SymbolLibrary
{
    /// <summary>
    /// Interaktionslogik für SymbolPaletteControl
    /// </summary>
    public partial class SymbolPaletteControl : UserControl
    {
        /// <summary>
        /// Set by Unity property injection when the control is resolved or built up through the
        /// container.
        /// </summary>
        [Dependency]
        public SymbolLibraryViewModel SymbolLibraryViewModel { get; set; }

       
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public SymbolPaletteControl()
        { 
            InitializeComponent();
        }

        /// <summary>
        /// HandleFilterTextBoxGotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Typing after focusing then replaces the current filter text.
            FilterTextBox.SelectAll();
        }
    }
}
