// Stand-in for the item list of a DPNI object of the Talrovel calculation program (not in this repository): holds the
// items put into it. The program's "Dens" database is not here, so loading from it adds nothing.
using System.Collections.ObjectModel;
using System.Linq;
using Talrovel.Interface.DPNI.Base;

namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The data items of a DPNI object.
    /// </summary>
    public class DenItemCollection : Collection<DenItem>
    {
        /// <summary>
        /// Loads the object's items of the module <paramref name="moduleId"/> from the Dens database. The database is
        /// not here: the list stays as it is.
        /// </summary>
        public void LoadFromDensDatabase(int moduleId)
        {
        }

        /// <summary>
        /// The first item named <paramref name="name"/>, or <c>null</c>.
        /// </summary>
        public DenItem GetFirstItem(string name)
        {
            return this.FirstOrDefault(item => item.Name == name);
        }
    }
}
