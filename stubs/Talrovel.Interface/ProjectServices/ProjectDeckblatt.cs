// Stand-in for Talrovel.Interface.ProjectServices.ProjectDeckblatt (the Talrovel calculation program is not in this
// repository): the cover sheet of a project; its callers name it and read nothing from it.
namespace Talrovel.Interface.ProjectServices
{
    /// <summary>
    /// The cover sheet of a project.
    /// </summary>
    public class ProjectDeckblatt
    {
    }
}
