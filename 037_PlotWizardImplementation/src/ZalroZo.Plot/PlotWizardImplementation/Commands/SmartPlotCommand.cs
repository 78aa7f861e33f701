/*
 * Plots under the command name PrintDocument and reuses the plot settings kept in the user's
 * repository once StartPlotWizardCommand.Plot has saved them with IsAlreadyPrintedByWizard set.
 * GetUserInput picks the model, either from storage or from a fresh wizard run.
 * ExecuteNonInteractive then plots it and saves it again, so GetUserInput has to run before
 * ExecuteNonInteractive.
 */
using Talrovel.Services.Persistence;
using ZalroZo.CadApi.Commands.Adapter;
using ZalroZo.CadEditor.PlotWizard.Configuration;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Services;
using Talrovel.Util.WPF.Wizards;
using Talrovel.Util.WPF.Wizards.ViewModels;

namespace ZalroZo.CadEditor.PlotWizard.Commands
{
    [CommandRegistration("PrintDocument", CommandAdapterType = typeof(IsInternalCadActive))]
    internal class SmartPlotCommand : CadEntityCommand
    {
        /// <summary>
        /// Stays null until GetUserInput sets it; ExecuteNonInteractive passes it on as it is.
        /// </summary>
        PlotModel _plotModel = null;
        private readonly Wizard _wizard;
        private readonly IProjectServices _projectServices;

        public SmartPlotCommand(Wizard wizard, IProjectServices projectServices)
        {
            _wizard = wizard;
            _projectServices = projectServices;
        }

        public override void ExecuteNonInteractive()
        {
            StartPlotWizardCommand.Plot(_plotModel, Context.CurrentDocument);
        }
        /// <summary>
        /// Takes the configuration kept from the last plot; the wizard is shown only where there is none.
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
            PlotConfiguration configuration = ComponentInterface.Instance.Resolve<IUserRepository>().LoadObject<PlotConfiguration>();
            if (configuration.IsAlreadyPrintedByWizard)
            {
                _plotModel = configuration.PlotModel;
                return;
            }
            _plotModel = new PlotModel();
            // The model is filled in by the wizard pages; closing the wizard without finishing
            // sets Cancel.
            Cancel = !StartPlotWizardCommand.ShowWizard(_wizard, _plotModel);
        }
    }
}
