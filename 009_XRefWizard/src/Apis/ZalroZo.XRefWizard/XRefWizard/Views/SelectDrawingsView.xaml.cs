/*
 * Code-behind for the SelectDrawingsView control; the constructor only loads its XAML markup
 * through InitializeComponent and adds no logic.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.XRefWizard.Views
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Interaktionslogik für SelectDrawingsView.xaml
    /// </summary>
    public partial class SelectDrawingsView : UserControl
    {
        #region Constructors

        public SelectDrawingsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
