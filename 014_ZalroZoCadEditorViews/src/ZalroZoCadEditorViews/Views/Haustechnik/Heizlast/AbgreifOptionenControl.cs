/*
 * Code-behind for a XAML options panel based on CommandOptionsControl; its constructor only calls
 * InitializeComponent.
 */
namespace ZalroZo.CadEditor.Views.Heizlast
{
    /// <summary>
    /// Interaktionslogik für AbgreifOptionenControl.xaml
    /// </summary>
    public partial class AbgreifOptionenControl : Haustechnik.CommandOptionsControl
    {
        public AbgreifOptionenControl()
        {
            InitializeComponent();
        }
    }
}
