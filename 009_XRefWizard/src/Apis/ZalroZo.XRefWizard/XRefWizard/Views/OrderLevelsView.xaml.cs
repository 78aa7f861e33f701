/*
 * Code-behind for the OrderLevelsView control; the constructor only loads its XAML markup through
 * InitializeComponent and adds no logic.
 */
using System.Windows.Controls;

namespace ZalroZo.CadEditor.XRefWizard.Views
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Interaktionslogik für OrderLevelsView.xaml
    /// </summary>
    public partial class OrderLevelsView : UserControl
    {
        #region Constructors

        public OrderLevelsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
