// Stand-in for the project services of the Talrovel calculation program (not in this repository): the projects the
// program has open.
using System;
using System.Collections.Generic;

namespace Talrovel.Interface.ProjectServices
{
    /// <summary>
    /// The projects of the Talrovel program.
    /// </summary>
    public interface ITalrovelProjects
    {
        /// <summary>
        /// The project selected in the program, or <c>null</c>.
        /// </summary>
        Project ActiveProject { get; }

        /// <summary>
        /// The project version selected in the program, or <c>null</c>.
        /// </summary>
        Project ActiveVersion { get; }

        /// <summary>
        /// The project with the identity <paramref name="guid"/>, or <c>null</c>.
        /// </summary>
        Project GetProjectFromGuid(Guid guid);

        /// <summary>
        /// Each project with the identities (as strings) of its versions.
        /// </summary>
        Dictionary<Project, List<string>> GetProjectLibrary();
    }
}
