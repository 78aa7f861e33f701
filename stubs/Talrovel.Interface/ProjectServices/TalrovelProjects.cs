// Stand-in for the project services of the Talrovel calculation program (not in this repository): the program has
// open the project its host opens in it; it keeps no versions.
using System;
using System.Collections.Generic;

namespace Talrovel.Interface.ProjectServices
{
    /// <summary>
    /// The projects of the Talrovel program: the one its host opened.
    /// </summary>
    public class TalrovelProjects : ITalrovelProjects
    {
        /// <summary>
        /// The project the host opened in the program, or <c>null</c>.
        /// </summary>
        public Project ActiveProject { get; set; }

        /// <summary>
        /// <c>null</c>: the program keeps no versions.
        /// </summary>
        public Project ActiveVersion
        {
            get { return null; }
        }

        public Project GetProjectFromGuid(Guid guid)
        {
            return ActiveProject != null && ActiveProject.Guid == guid ? ActiveProject : null;
        }

        public Dictionary<Project, List<string>> GetProjectLibrary()
        {
            var library = new Dictionary<Project, List<string>>();
            if (ActiveProject != null)
            {
                library.Add(ActiveProject, new List<string> { ActiveProject.Guid.ToString() });
            }
            return library;
        }
    }
}
