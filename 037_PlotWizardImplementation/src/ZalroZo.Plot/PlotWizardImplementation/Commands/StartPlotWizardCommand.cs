using Talrovel.Services.Persistence;
using ZalroZo.CadApi.Commands.Adapter;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadEditor.PlotWizard.Configuration;
using ZalroZo.CadEditor.PlotWizard.ViewModels;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.Services;
using Talrovel.Util.WPF.Wizards;
using Talrovel.Util.WPF.Wizards.ViewModels;

namespace ZalroZo.CadEditor.PlotWizard.Commands
{
    /// <summary>
    /// "PlotWizard" always shows the wizard, then plots and saves the model for SmartPlotCommand.
    /// </summary>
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

        /// <summary>
        /// What the pages of the wizard set for the plot.
        /// </summary>
        internal PlotModel PlotModel
        {
            // Created on first use, so GetUserInput and ExecuteNonInteractive work on the same
            // instance.
            get { return _plotModel ?? (_plotModel = new PlotModel()); }
        }

        public override void ExecuteNonInteractive()
        {
            Plot(PlotModel, Context.CurrentDocument);
        }
        public override void GetUserInput(ref bool Cancel)
        {
            Cancel = !ShowWizard(_wizard, PlotModel);
        }

        /// <summary>
        /// Shows the wizard with its pages on the model; false if the user cancelled it.
        /// </summary>
        internal static bool ShowWizard(Wizard wizard, PlotModel plotModel)
        {
            // Every page gets the same model instance, so all settings end up in one object. Pages
            // are added in the order listed.
            var startPage = new StartPlotViewModel(plotModel);
            foreach (WizardPageViewModel page in new WizardPageViewModel[]
            {
                new SelectPlotRangeTypeViewModel(plotModel), new SelectPlotRangeViewModel(plotModel), new SetPlotLayoutViewModel(plotModel),
                new SetPlotDeviceViewModel(plotModel), new SetPlotPaperViewModel(plotModel), new SetPlotFormatViewModel(plotModel),
                new SetPlotBorderViewModel(plotModel), new SetPlotScaleViewModel(plotModel), new SetPlotTargetViewModel(plotModel),
                new SummaryPageViewModel("Zusammenfassung"),
            })
            {
                startPage.SubPages.Add(page);
            }
            return wizard.ShowDialog(startPage);
        }

        /// <summary>
        /// Plots the model's range of the drawing and keeps the model in the user's repository as the configuration of
        /// the next plot (<see cref="PlotConfiguration.IsAlreadyPrintedByWizard"/>).
        /// </summary>
        internal static void Plot(PlotModel plotModel, CadDocument document)
        {
            // The plot runs before the save, so an exception from Plot leaves the stored
            // configuration unchanged.
            plotModel.Plot(document);
            // Setting the flag to true is what makes SmartPlotCommand reuse this model without the
            // wizard.
            ComponentInterface.Instance.Resolve<IUserRepository>().SaveObject(new PlotConfiguration { IsAlreadyPrintedByWizard = true, PlotModel = plotModel });
        }
    }
}
