using ZalroZo.UI.WPF.Dialogs;
using ZalroZo.UI.WPF.ViewModels;
using ZalroZo.UI.WPF.Views.Dialogs;

namespace ZalroZo.UI.WPF.Controls
{
    /// <summary>
    /// Der Dialog, in dem die gespeicherten Layouts des DockingManagers verwaltet werden.
    /// </summary>
    public class LayoutEditor : StudioBaseDialog
    {
        public LayoutEditor(LayoutEditorViewModel viewModel)
        {
            Title = "Layouts";
            Width = 300;
            Height = 350;
            Content = new LayoutEditorControl { DataContext = viewModel };
        }
    }
}
