/*
 * Code-behind for a XAML control based on DialogUserControl; the constructor only loads the
 * markup.
 */
using ZalroZo.UI.WPF.Views.Dialogs;

namespace ZalroZo.CadEditor.Views.Heizlast
{
    /// <summary>
    /// Interaktionslogik für CreateDachflaechenControl.xaml
    /// </summary>
    public partial class CreateDachflaechenControl : DialogUserControl
    {
        public CreateDachflaechenControl()
        {
            InitializeComponent();
        }
    }
}
