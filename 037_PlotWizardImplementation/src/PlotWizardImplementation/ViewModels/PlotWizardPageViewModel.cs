using Talrovel.Util.WPF.Wizards.ViewModels;

namespace ZalroZo.CadEditor.PlotWizard.ViewModels
{
    /// <summary>
    /// A page of the plot wizard: it sets its choice on the model of the plot.
    /// </summary>
    public abstract class PlotWizardPageViewModel : WizardPageViewModel
    {
        protected PlotWizardPageViewModel(string title, PlotModel plotModel)
            : base(title)
        {
            PlotModel = plotModel;
        }

        /// <summary>
        /// What the pages set for the plot.
        /// </summary>
        public PlotModel PlotModel { get; private set; }

        protected override bool IsPageValid()
        {
            return true;
        }
    }
}
