/*
 * Defines a WPF UserControl whose constructor only runs InitializeComponent, which loads and
 * builds the content declared in its XAML.
 */
using Talrovel.Interface.Util;
using System.Windows;
using System.Windows.Controls;

namespace ZalroZo.CadEditor.PlotWizard.Views
{
    /// <summary>
    /// Interaktionslogik für SelectPlotRangeTypeView.xaml
    /// </summary>
    public partial class SelectPlotRangeTypeView : UserControl
    {
        public SelectPlotRangeTypeView()
        {
            InitializeComponent();
        }
    }
}
