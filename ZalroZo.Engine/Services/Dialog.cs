using System;
using System.ComponentModel;
using ZalroZo.Engine.ResolvedDialogs;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.Engine.Services
{
    /// <summary>
    /// Führt Befehle aus, die mit einem Dialog neben der Zeichnung arbeiten: der Dialog bleibt offen, während der
    /// Benutzer in der Zeichnung klickt, bis der Befehl ihn beendet (<see cref="Cancel"/>) oder der Benutzer ihn
    /// mit OK oder Abbrechen schließt.
    /// </summary>
    public static class Dialog
    {
        private static RunningCommand _runningCommand;

        /// <summary>
        /// Startet einen abbrechbaren Befehl: zeigt den Dialog zum ViewModel und lässt den Befehl seine Ereignisse
        /// anmelden (<paramref name="commandAction"/>). Schließt der Benutzer den Dialog mit Abbrechen, nimmt
        /// <paramref name="cancelAction"/> die Änderungen des Befehls zurück; endet er sonst, geschieht das nur,
        /// wenn <paramref name="completeAction"/> meldet, dass der Befehl nichts fehlerfrei geändert hat.
        /// </summary>
        public static void ExecuteCancelableCommand(Func<bool> completeAction, Action cancelAction,
            Action<DialogViewModel> commandAction, string commandName, DialogViewModel customViewModel)
        {
            End(false);
            var command = new RunningCommand(completeAction, cancelAction, customViewModel);
            _runningCommand = command;
            customViewModel.DisplayName = commandName;
            customViewModel.PropertyChanged += ViewModelPropertyChanged;
            commandAction(customViewModel);
            IDataTemplateDialog dialogViewer = ApplicationCore.Current.ApplicationController.FirstOrDefault<IDataTemplateDialog>();
            if (dialogViewer != null && _runningCommand == command)
            {
                command.ViewHandle = dialogViewer.ShowWindow(customViewModel);
            }
        }

        /// <summary>
        /// Führt die Aktion sofort aus, ohne dass der Benutzer sie abbrechen kann; sie bekommt die Stelle der Maus
        /// in der Zeichnung und den Besitzer ihrer vorläufigen Grafik.
        /// </summary>
        public static void ExecuteModalNonCancelableCommand(Action<ModalCommandDialog> action)
        {
            action(new ModalCommandDialog());
        }

        /// <summary>
        /// Beendet den laufenden abbrechbaren Befehl und schließt seinen Dialog.
        /// </summary>
        public static void Cancel()
        {
            End(true);
        }

        private static void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var viewModel = (DialogViewModel)sender;
            if (e.PropertyName == "DialogResult" && viewModel.DialogResult.HasValue && _runningCommand != null && _runningCommand.ViewModel == viewModel)
            {
                End(viewModel.DialogResult.Value);
            }
        }

        private static void End(bool completed)
        {
            RunningCommand command = _runningCommand;
            if (command == null)
            {
                return;
            }
            _runningCommand = null;
            command.ViewModel.PropertyChanged -= ViewModelPropertyChanged;
            if (!completed || command.CompleteAction())
            {
                command.CancelAction();
            }
            if (command.ViewHandle != null)
            {
                ApplicationCore.Current.ApplicationController.FirstOrDefault<IDataTemplateDialog>()?.CloseWindow(command.ViewHandle);
            }
        }

        /// <summary>
        /// Der laufende abbrechbare Befehl mit seinem Dialog.
        /// </summary>
        private class RunningCommand
        {
            public RunningCommand(Func<bool> completeAction, Action cancelAction, DialogViewModel viewModel)
            {
                CompleteAction = completeAction;
                CancelAction = cancelAction;
                ViewModel = viewModel;
            }

            public Func<bool> CompleteAction { get; private set; }

            public Action CancelAction { get; private set; }

            public DialogViewModel ViewModel { get; private set; }

            public object ViewHandle { get; set; }
        }
    }
}
