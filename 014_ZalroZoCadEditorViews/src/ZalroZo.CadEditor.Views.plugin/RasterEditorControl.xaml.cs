/*
 * Code-behind that adjusts the grid spacing of the injected context's CAD work area. Two buttons
 * step the spacing down or up by one. Leaving the text box or pressing Enter writes the spacing
 * back to itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ZalroZo.CadEditor.Views.Controls
{
    using ZalroZo.Haustechnik.Contracts;
    using ZalroZo.Haustechnik.ViewModels;
    using Telerik.Windows;
    using Telerik.Windows.Controls;
    using Services;
    using Dialogs;
    using Unity;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    public partial class RasterEditorControl : UserControl
    {

        /// <summary>
        /// Filled by Unity property injection. Every handler dereferences it, so it must be set
        /// before any user input.
        /// </summary>
        [Dependency]
        public IHaustechnikContext HaustechnikContext { get; set; }

        public RasterEditorControl()
        {
            InitializeComponent();

        
        }

        private void SetGridSize()
        {
            // Writes the current GridSpacing back to itself, so the value passes through the
            // property setter again.
            HaustechnikContext.CadWorkarea.GridSpacing = HaustechnikContext.CadWorkarea.GridSpacing;
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            SetGridSize();
        }

        private void _TxtGirdValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Keys other than Enter are ignored, so typing alone does not apply the value.
            if (e.Key == Key.Enter)
            {
                SetGridSize();
            }
        }

        private void btnDecGrid_Click(object sender, RoutedEventArgs e)
        {
            // No lower bound is checked here, so a spacing of 1 becomes 0.
            HaustechnikContext.CadWorkarea.GridSpacing = HaustechnikContext.CadWorkarea.GridSpacing - 1;

        }

        private void btnIncGrid_Click(object sender, RoutedEventArgs e)
        {
            // Like the decrement, this steps by exactly one, so a spacing of 10 becomes 11.
            HaustechnikContext.CadWorkarea.GridSpacing = HaustechnikContext.CadWorkarea.GridSpacing + 1;

        }
    }
}
