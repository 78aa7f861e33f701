/*
 * Shows the layout editor as a modal dialog when the EditLayout command runs.
 */
using ZalroZo.UI.WPF.Controls;

using ZalroZo.Engine.CommandModel;
using ZalroZo.UI.WPF.ViewModels;
using CommonServiceLocator;

namespace ZalroZo.UI.WPF.Commands
{
    [CommandRegistration("EditLayout")]
    class ShowLayoutEditorCommand : StudioCommand
    {
        public ShowLayoutEditorCommand(LayoutEditorViewModel viewModel)
        {
        }

        public override void ExecuteNonInteractive()
        {
            // The editor is resolved from the service locator at execution time, not through the
            // constructor, and shown without an owner.
            var le = ServiceLocator.Current.GetInstance<LayoutEditor>();
            le.ShowDialog();
        }

        public override void GetUserInput(ref bool cancel)
        {
        }
    }
}
