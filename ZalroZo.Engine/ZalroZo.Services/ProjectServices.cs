using System;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Services.MessageLogger;

namespace ZalroZo.Services
{
    /// <summary>
    /// Die Projektdienste des Studios: das aktive Projekt, sein Deckblatt und das Meldungsprotokoll.
    /// </summary>
    public class ProjectServices : IProjectServices
    {
        private IProject _activeProject;

        public ProjectServices(IMessageLoggerService messageLog)
        {
            MessageLog = messageLog;
        }

        public event EventHandler<ProjectEventArgs> ActiveProjectChanged;

        public IProject ActiveProject
        {
            get { return _activeProject; }
            set
            {
                if (_activeProject == value)
                {
                    return;
                }
                _activeProject = value;
                ActiveProjectChanged?.Invoke(this, new ProjectEventArgs(value));
            }
        }

        public ProjectDeckblatt ProjectDeckblatt { get; set; }

        public IMessageLoggerService MessageLog { get; private set; }
    }
}
