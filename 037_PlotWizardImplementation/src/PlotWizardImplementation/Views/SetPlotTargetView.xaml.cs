/*
 * WPF UserControl without logic of its own; the constructor just loads its XAML content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.PlotWizard.Views
{
    /// <summary>
    /// Interaktionslogik für SetPlotTargetView.xaml
    /// </summary>
    public partial class SetPlotTargetView : UserControl
    {
        public SetPlotTargetView()
        {
            InitializeComponent();
        }
    }
}
