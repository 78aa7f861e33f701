/*
 * WPF UserControl whose constructor only calls InitializeComponent to build its XAML content.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.PlotWizard.Views
{
    /// <summary>
    /// Interaktionslogik für StartPlotView.xaml
    /// </summary>
    public partial class StartPlotView : UserControl
    {
        public StartPlotView()
        {
            InitializeComponent();
        }
    }
}
