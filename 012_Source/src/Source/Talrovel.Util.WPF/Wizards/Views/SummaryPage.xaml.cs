/*
 * Code-behind for the summary page view; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Talrovel.Util.WPF.Wizards.Views
{
    public partial class SummaryPage : UserControl
    {
        public SummaryPage()
        {
            InitializeComponent();
        }
    }
}
