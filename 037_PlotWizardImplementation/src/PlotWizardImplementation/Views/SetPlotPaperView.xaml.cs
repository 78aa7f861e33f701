/*
 * WPF UserControl without logic of its own; the constructor just loads its XAML content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.PlotWizard.Views
{
    /// <summary>
    /// Interaktionslogik für SetPlotPaperView.xaml
    /// </summary>
    public partial class SetPlotPaperView : UserControl
    {
        public SetPlotPaperView()
        {
            InitializeComponent();
        }
    }
}
