using System;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Die Daten des Wechsels des aktiven Projekts.
    /// </summary>
    public class ProjectEventArgs : EventArgs
    {
        public ProjectEventArgs(IProject newProject)
        {
            NewProject = newProject;
        }

        /// <summary>
        /// Das neue aktive Projekt (<c>null</c>, wenn keines mehr offen ist).
        /// </summary>
        public IProject NewProject { get; private set; }
    }
}
