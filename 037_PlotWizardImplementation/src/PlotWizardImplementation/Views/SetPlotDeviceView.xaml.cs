/*
 * WPF UserControl whose constructor does nothing beyond InitializeComponent, which builds the
 * content its XAML declares.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.PlotWizard.Views
{
    /// <summary>
    /// Interaktionslogik für SetPlotDeviceView.xaml
    /// </summary>
    public partial class SetPlotDeviceView : UserControl
    {
        public SetPlotDeviceView()
        {
            InitializeComponent();
        }
    }
}
