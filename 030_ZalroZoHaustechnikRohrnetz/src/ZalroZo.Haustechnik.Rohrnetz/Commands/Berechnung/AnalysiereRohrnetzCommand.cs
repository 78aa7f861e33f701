/*
 * Registers AnalyzePipeNetwork. Running it hands the analysis to RohrnetzProvider. Starting the
 * command checks the toolbar's calc-tree button, and terminating it unchecks the button. Each
 * time, the button's ExecuteButtonClickedSubject fires after the IsChecked change, so its
 * subscribers see the new state.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.Haustechnik.ViewModels;

    [CommandRegistration("AnalyzePipeNetwork")]
    internal class AnalysiereRohrnetzCommand : RohrnetzCommand
    {
        public AnalysiereRohrnetzCommand()
        {
            // Captured once at construction, and both OnStartingCommand and OnTerminatingCommand
            // work on this same copy.
            _HaustechnikToolbarViewModel = HaustechnikToolbarViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            RohrnetzProvider.AnalysiereRohrnetz();
        }

        public override void OnStartingCommand()
        {
            _HaustechnikToolbarViewModel.RohrnetzRibbonGroupViewModel.CalcTreeButtonViewModel.IsChecked = true;
            _HaustechnikToolbarViewModel.RohrnetzRibbonGroupViewModel.CalcTreeButtonViewModel.ExecuteButtonClickedSubject.Execute();
        }

        public override void OnTerminatingCommand()
        {
            // This override does not call base, so the message display done by
            // RohrnetzCommand.OnTerminatingCommand does not happen for this command.
            _HaustechnikToolbarViewModel.RohrnetzRibbonGroupViewModel.CalcTreeButtonViewModel.IsChecked = false;
            _HaustechnikToolbarViewModel.RohrnetzRibbonGroupViewModel.CalcTreeButtonViewModel.ExecuteButtonClickedSubject.Execute();
        }

        protected HaustechnikToolbarViewModel _HaustechnikToolbarViewModel;
    }
}
