/*
 * Code-behind for a XAML options panel derived from CommandOptionsControl; apart from
 * InitializeComponent in the constructor it adds no behavior.
 */
using ZalroZo.Haustechnik;

namespace ZalroZo.CadEditor.Views.Heizlast
{
    /// <summary>
    /// Interaktionslogik für CreateHeizflaechenZuordnungOptionenControl.xaml
    /// </summary>
    public partial class CreateHeizflaechenZuordnungOptionenControl : Haustechnik.CommandOptionsControl
    {
        public CreateHeizflaechenZuordnungOptionenControl()
        {
            InitializeComponent();
        }
    }
}
