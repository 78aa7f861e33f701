/*
 * Code-behind for a XAML options panel that derives from CommandOptionsControl and only loads its
 * markup through InitializeComponent.
 */
namespace ZalroZo.CadEditor.Views.Haustechnik
{
    /// <summary>
    /// Interaktionslogik für BauteilAnbindungsOptionenEditorControl.xaml
    /// </summary>
    public partial class BauteilAnbindungsOptionenEditorControl : CommandOptionsControl
    {
        public BauteilAnbindungsOptionenEditorControl()
        {
            InitializeComponent();
        }
    }
}
