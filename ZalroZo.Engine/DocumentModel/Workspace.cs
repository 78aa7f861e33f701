using System;
using Unity;
using ZalroZo.Services;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Der Arbeitsbereich des Studios: das aktive Projekt (über die Projektdienste der laufenden Anwendung) und die
    /// Projekte, die angelegt werden.
    /// </summary>
    public static class Workspace
    {
        /// <summary>
        /// Wird ausgelöst, wenn ein Projekt angelegt wurde.
        /// </summary>
        public static event EventHandler<ProjectEventArgs> ProjectCreated;

        /// <summary>
        /// Wird ausgelöst, wenn ein anderes Projekt aktiv wird (ohne laufende Anwendung nie).
        /// </summary>
        public static event EventHandler<ProjectEventArgs> ActiveProjectChanged
        {
            add
            {
                IProjectServices services = ProjectServices;
                if (services != null)
                {
                    services.ActiveProjectChanged += value;
                }
            }
            remove
            {
                IProjectServices services = ProjectServices;
                if (services != null)
                {
                    services.ActiveProjectChanged -= value;
                }
            }
        }

        /// <summary>
        /// Das aktive Projekt, <c>null</c>, wenn keines offen ist.
        /// </summary>
        public static IProject ActiveProject
        {
            get { return ProjectServices == null ? null : ProjectServices.ActiveProject; }
        }

        /// <summary>
        /// Meldet, dass das Projekt angelegt wurde.
        /// </summary>
        internal static void OnProjectCreated(IProject project)
        {
            ProjectCreated?.Invoke(null, new ProjectEventArgs(project));
        }

        private static IProjectServices ProjectServices
        {
            get
            {
                IUnityContainer container = ApplicationCore.Current == null ? null : ApplicationCore.Current.Container;
                return container != null && container.IsRegistered<IProjectServices>() ? container.Resolve<IProjectServices>() : null;
            }
        }
    }
}
