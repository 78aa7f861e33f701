// Stand-in for the data item of the Talrovel calculation program's DPNI interface (the program is not in this
// repository): a named value of a DPNI object; holds what it is given.
namespace Talrovel.Interface.DPNI.Base
{
    /// <summary>
    /// A named data item of a DPNI object.
    /// </summary>
    public abstract class DenItem
    {
        protected DenItem(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The item's name (e.g. "TS").
        /// </summary>
        public string Name { get; private set; }
    }
}
