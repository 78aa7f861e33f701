/*
 * Registers the SetXRef command, which runs a wizard over one shared XRefViewModel and then acts
 * on that model. GetUserInput builds a main page with four typed sub-pages and a summary page and
 * shows it through the injected Wizard. Any result but true from ShowDialog sets Cancel.
 * ExecuteNonInteractive then has the view model set positions for the drawings picked for import.
 */
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.CadEditor.XRefWizard.Calculator;
using Teigha.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Talrovel.Util.WPF.Wizards;
using Talrovel.Util.WPF.Wizards.ViewModels;
using ZalroZo.CadEditor.XRefWizard.Resources;
using ZalroZo.CadEditor.XRefWizard.ViewModels;
using VectorDraw.Render;

namespace ZalroZo.CadEditor.XRefWizard.Commands
{
    #region Using Directives

    #endregion

    [CommandRegistration("SetXRef")]
    internal class SetXRefCommand : CadEntityCommand
    {
        #region Methods

        public override void ExecuteNonInteractive()
        {
            this.XRefViewModel.SetPositionsToSelectedDrawingFileNamesToImport();
        }
       
        public override void GetUserInput(ref bool Cancel)
        {
            var mainPage = new XRefWizardPage { XRefViewModel = this.XRefViewModel };
            // Every page gets the same view model instance, so choices made on one page reach the
            // later pages and ExecuteNonInteractive.
            foreach (XRefWizardPage page in new XRefWizardPage[] { new SelectDrawingsPage(), new SelectBindingPage(), new OrderLevelsPage(), new ArangeLevelsPage() })
            {
                page.XRefViewModel = this.XRefViewModel;
                mainPage.SubPages.Add(page);
            }
            mainPage.SubPages.Add(new SummaryPageViewModel(XRefWizardStrings.WizardTitle));
            Cancel = !this._wizard.ShowDialog(mainPage);
        }

        #endregion

        #region Properties

        private XRefViewModel XRefViewModel { get; set; }

        #endregion

        private readonly Wizard _wizard;

        #region Constructors

        public SetXRefCommand(Wizard wizard, XRefViewModel xRefViewModel)
        {
            this._wizard = wizard;
            this.XRefViewModel = xRefViewModel;
        }

        #endregion
    }
}
