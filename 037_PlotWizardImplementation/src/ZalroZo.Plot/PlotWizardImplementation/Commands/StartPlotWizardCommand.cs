using ZalroZo.CadApi.Commands.Adapter;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.Services;
using Talrovel.Util.WPF.Wizards;
using Talrovel.Util.WPF.Wizards.ViewModels;

namespace ZalroZo.CadEditor.PlotWizard.Commands
{
    [CommandRegistration("PlotWizard", CommandAdapterType = typeof(IsInternalCadActive))]
    internal class StartPlotWizardCommand : HaustechnikCommand
    {
        PlotModel _plotModel = null;
        private readonly Wizard _wizard;
        private readonly IProjectServices _projectServices;

        public StartPlotWizardCommand(Wizard wizard, IProjectServices projectServices)
        {
            _wizard = wizard;
            _projectServices = projectServices;
        }

        public override void ExecuteNonInteractive()
        {
            base.ExecuteNonInteractive();
        }
        public override void GetUserInput(ref bool Cancel)
        {
            base.GetUserInput(ref Cancel);
        }
    }
}
