// Stand-in for Talrovel.Interface.ProjectServices.Project (the Talrovel calculation program is not in this
// repository): a project of the program; holds what is set on it.
using System;

namespace Talrovel.Interface.ProjectServices
{
    /// <summary>
    /// Raised when the program asks to select the objects of the module <paramref name="ModulID"/>.
    /// </summary>
    public delegate void SelectObjectsEventHandler(int ModulID);

    /// <summary>
    /// A project of the Talrovel program.
    /// </summary>
    public class Project
    {
        /// <summary>
        /// The project's name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The project's identity.
        /// </summary>
        public Guid Guid { get; set; }

        public event SelectObjectsEventHandler SelectObjects;

        public event EventHandler ModifyChanged;
    }
}
