/*
 * Code-behind for the SelectBindingView control: the constructor loads its XAML markup, and
 * Image_ImageFailed has the signature of WPF's Image.ImageFailed event.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalroZo.CadEditor.XRefWizard.Views
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Interaktionslogik für SelectBindingView.xaml
    /// </summary>
    public partial class SelectBindingView : UserControl
    {
        #region Constructors

        public SelectBindingView()
        {
            InitializeComponent();
        }

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }

        #endregion
    }
}
