/*
 * WPF UserControl without logic of its own; the constructor just loads its XAML content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.PlotWizard.Views
{
    /// <summary>
    /// Interaktionslogik für SetPlotFormatView.xaml
    /// </summary>
    public partial class SetPlotFormatView : UserControl
    {
        public SetPlotFormatView()
        {
            InitializeComponent();
        }
    }
}
