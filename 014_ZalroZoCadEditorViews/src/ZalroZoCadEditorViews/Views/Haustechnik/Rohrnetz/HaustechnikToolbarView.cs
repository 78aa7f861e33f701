/*
 * Code-behind for the XAML toolbar view, which forwards a combo box selection change to its view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using ZalroZo.Haustechnik.Contracts;

namespace ZalroZo.CadEditor.Views.HaustechnikToolbar
{
    /// <summary>
    /// Interaction logic for HaustechnikToolbarView.xaml
    /// </summary>
    public partial class HaustechnikToolbarView : UserControl
    {
        /// <summary>
        /// HaustechnikContext
        /// </summary>
        public IHaustechnikContext HaustechnikContext { get; private set; }

        /// <summary>
        /// Default constructor 
        /// </summary>
        public HaustechnikToolbarView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Casts the DataContext to HaustechnikToolbarViewModel and calls ChangeManufacturer; any
        /// other DataContext type makes the cast throw InvalidCastException.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ((ZalroZo.Haustechnik.ViewModels.HaustechnikToolbarViewModel)DataContext).ChangeManufacturer();
        }
    }
}
