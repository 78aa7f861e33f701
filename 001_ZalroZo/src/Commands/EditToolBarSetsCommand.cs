/*
 * Opens the toolbar-set editor as a modal dialog when the EditToolBarSets command runs.
 */
using ZalroZo.Engine.CommandModel;
using Talrovel.Util.ToolBars;
using ZalroZo.UI.WPF.Dialogs;
using Talrovel.Util.ToolBars.Dialogs;

namespace ZalroZo.UI.WPF.Commands
{
    [CommandRegistration("EditToolBarSets")]
    class EditToolBarSetsCommand : StudioCommand
    {
        private readonly ToolBarManager _ToolBarManager;

        public EditToolBarSetsCommand(ToolBarManager toolBarManager)
        {
            _ToolBarManager = toolBarManager;
        }

        public override void ExecuteNonInteractive()
        {
            // A new editor is built on each run and owned by the main window so it stays above it;
            // ShowDialog blocks until it is closed.
            ToolBarSetEditor dialog = new ToolBarSetEditor() { Owner = System.Windows.Application.Current.MainWindow };
            dialog.ShowDialog();
        }
    }
}
