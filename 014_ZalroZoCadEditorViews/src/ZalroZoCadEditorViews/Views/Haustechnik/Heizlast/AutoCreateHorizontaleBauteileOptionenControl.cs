/*
 * Code-behind for a XAML options panel deriving from CommandOptionsControl; it has no logic of its
 * own beyond loading its markup in the constructor.
 */
using ZalroZo.Haustechnik.Commands;
using System.Windows.Controls;

namespace ZalroZo.CadEditor.Views.Heizlast
{
    /// <summary>
    /// Interaktionslogik für AutoCreateHorizontaleBauteileOptionenControl.xaml
    /// </summary>
    public partial class AutoCreateHorizontaleBauteileOptionenControl : Haustechnik.CommandOptionsControl
    {
        public AutoCreateHorizontaleBauteileOptionenControl()
        {
            InitializeComponent();
        }
    }
}
