/*
 * WPF UserControl without logic of its own; the constructor just loads its XAML content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.PlotWizard.Views
{
    /// <summary>
    /// Interaktionslogik für SetPlotBorderView.xaml
    /// </summary>
    public partial class SetPlotBorderView : UserControl
    {
        public SetPlotBorderView()
        {
            InitializeComponent();
        }
    }
}
