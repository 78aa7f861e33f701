/*
 * Handles EditProjectData by showing the PDF report window bound to the project's
 * ProjectDeckblatt; all work happens in GetUserInput, and the execution step does nothing. Before
 * the window opens, that object's phrases go to the localization manager and it is published
 * through ProjectDeckblattChangedEvent, so subscribers receive it first. The dialog's result
 * decides whether the command is cancelled.
 */
using System.Windows.Controls;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Services;
using ZalroZo.UI.WPF.Dialogs.PDFreport;
using ZalroZo.UI.WPF.ViewModels;
using Talrovel.Util.Localization;
using Microsoft.Practices.Composite.Presentation.Events;
using CommonServiceLocator;
using Talrovel.Util.Events;

namespace ZalroZo.UI.WPF.Commands
{
    /// <summary>
    /// Event that carries a ProjectDeckblatt to its subscribers.
    /// </summary>
    public class ProjectDeckblattChangedEvent : CompositePresentationEvent<ProjectDeckblatt> { }

    [CommandRegistration("EditProjectData", typeof(Project))]
    class ShowProjektDeckblattCommand : StudioCommand
    {
        private readonly IProjectServices _projectServices;
        private readonly EventAggregator _eventAggregator;

        public ShowProjektDeckblattCommand(IProjectServices projectServices, EventAggregator eventAggregator )
        {
            _projectServices = projectServices;
            _eventAggregator = eventAggregator;
        }

        public override void ExecuteNonInteractive()
        {
            ;
        }

        public override void GetUserInput(ref bool cancel)
        {
            PDFReportWindow Dialog = new PDFReportWindow();
            Dialog.txtbx_Filelocation.Text = "";
            if (_projectServices.ProjectDeckblatt != null)
                LocalizationManager.Instance.SetPhrases(_projectServices.ProjectDeckblatt.Phrases);

            if (_projectServices.ProjectDeckblatt != null)
                _eventAggregator.GetEvent<ProjectDeckblattChangedEvent>().Publish(_projectServices.ProjectDeckblatt);

            Dialog.DataContext = _projectServices.ProjectDeckblatt;
            // ShowDialog returns a nullable bool; only true lets the command go on, while false or
            // null cancel it.
            cancel = !(Dialog.ShowDialog() ?? false);
            
        }
    }
}
