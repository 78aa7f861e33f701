/*
 * Serves as a base for commands that show a dialog of type TDialog: Unity fills Dialog through
 * property injection, and execution makes the main window its owner before showing it modally.
 */
using ZalroZo.Engine.CommandModel;
using ZalroZo.UI.WPF.Dialogs;
using Unity;

namespace ZalroZo.UI.WPF.Commands.Hidden
{
    public abstract class ShowDialogCommand<TDialog> : StudioCommand where TDialog : TalrovelDialog
    {
        [Dependency]
        public TDialog Dialog { get; set; }

        public override void ExecuteNonInteractive()
        {
            Dialog.Owner = System.Windows.Application.Current.MainWindow;
            Dialog.ShowDialog();
        }

        public override void GetUserInput(ref bool cancel)
        {
        }
    }
}
