using System.Windows.Controls;
using ZalroZo.Haustechnik.Contracts;

namespace ZalroZo.CadEditor.Views.HaustechnikToolbar
{
    /// <summary>
    /// Interaction logic for RohrnetzPanel.xaml
    /// </summary>
    public partial class RohrnetzPanel : UserControl
    {
        /// <summary>
        /// HaustechnikContext
        /// </summary>
        public IHaustechnikContext HaustechnikContext { get; private set; }

        /// <summary>
        /// Default constructor 
        /// </summary>
        public RohrnetzPanel()
        {
            // Content and bindings are defined in the paired XAML file; the constructor only loads
            // them.
            InitializeComponent();
        }
    }
}
