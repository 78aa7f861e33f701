using System.Windows;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Engine.ViewModels.StandardDialogs;

namespace ZalroZo.Engine.ResolvedDialogs
{
    /// <summary>
    /// Zeigt Dialoge zu ViewModels an (die Ansicht wird über ein DataTemplate gefunden).
    /// </summary>
    public interface IDataTemplateDialog : IOwnerSetable
    {
        void CloseWindow(object viewHandle);

        Window CreateProgressDialog(ProgressIndicatorViewModel viewModel);

        bool? ShowDialog(DialogViewModel viewModel);

        bool? ShowDialog(PropertyDialogViewModel viewModel);

        bool? ShowDialog(FileDialogViewModel viewModel);

        object ShowWindow(DialogViewModel viewModel);
    }
}
