using System.Windows.Controls;

namespace ZalroZo.CadEditor.Views.HaustechnikToolbar
{
    /// <summary>
    /// Interaction logic for HeizlastPanel.xaml
    /// </summary>
    public partial class HeizlastPanel : UserControl
    {
        /// <summary>
        /// Default constructor 
        /// </summary>
        public HeizlastPanel()
        {
            // Content and bindings are defined in the paired XAML file, no code-behind.
            InitializeComponent();
        }
    }
}
