// Stand-in for Talrovel.Interface.ProjectServices.ProjectSymbolLibrary (the Talrovel calculation program is not in
// this repository): a symbol library file of a project; holds what is set on it.
namespace Talrovel.Interface.ProjectServices
{
    /// <summary>
    /// A symbol library file of a project.
    /// </summary>
    public class ProjectSymbolLibrary
    {
        /// <summary>
        /// Whether the library file is valid.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Whether the library can be inserted into a drawing.
        /// </summary>
        public bool IsInsertable { get; set; }

        /// <summary>
        /// The folder of the library file, ending with a separator.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The name of the library file.
        /// </summary>
        public string FileName { get; set; }
    }
}
