/*
 * Code-behind for the ArrangeLevelsView control: the constructor loads its XAML markup and
 * attaches UserControl_Loaded to the Loaded event, so that handler runs each time the control is
 * loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalroZo.CadEditor.XRefWizard.Views
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Interaktionslogik für ArrangeLevelsView.xaml
    /// </summary>
    public partial class ArrangeLevelsView : UserControl
    {
        #region Constructors

        public ArrangeLevelsView()
        {
            InitializeComponent();
            Loaded += UserControl_Loaded;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion
    }
}
