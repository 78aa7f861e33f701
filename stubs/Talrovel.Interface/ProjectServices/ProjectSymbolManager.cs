// Stand-in for Talrovel.Interface.ProjectServices.ProjectSymbolManager (the Talrovel calculation program is not in
// this repository): the program's symbol libraries are not here, so no project has one.
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Interface.ProjectServices
{
    /// <summary>
    /// Finds the symbol libraries of a project.
    /// </summary>
    public class ProjectSymbolManager
    {
        private static readonly ProjectSymbolManager _instance = new ProjectSymbolManager();

        /// <summary>
        /// The one manager.
        /// </summary>
        public static ProjectSymbolManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The symbol libraries of <paramref name="project"/>: none, the program's libraries are not here.
        /// </summary>
        public IEnumerable<ProjectSymbolLibrary> AvailableLibraryInProject(Project project)
        {
            return Enumerable.Empty<ProjectSymbolLibrary>();
        }
    }
}
