namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    using ZalroZo.Haustechnik.ViewModels;

    internal class AnalysiereRohrnetzCommand : RohrnetzCommand
    {
        public override void ExecuteNonInteractive()
        {
        }

        public override void OnStartingCommand()
        {
            _HaustechnikToolbarViewModel.RohrnetzRibbonGroupViewModel.CalcTreeButtonViewModel.IsChecked = true;
            _HaustechnikToolbarViewModel.RohrnetzRibbonGroupViewModel.CalcTreeButtonViewModel.ExecuteButtonClickedSubject.Execute();
        }

        public override void OnTerminatingCommand()
        {
            _HaustechnikToolbarViewModel.RohrnetzRibbonGroupViewModel.CalcTreeButtonViewModel.IsChecked = false;
            _HaustechnikToolbarViewModel.RohrnetzRibbonGroupViewModel.CalcTreeButtonViewModel.ExecuteButtonClickedSubject.Execute();
        }

        protected HaustechnikToolbarViewModel _HaustechnikToolbarViewModel;
    }
}
