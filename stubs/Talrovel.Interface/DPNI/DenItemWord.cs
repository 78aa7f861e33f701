// Stand-in for Talrovel.Interface.DPNI.DenItemWord (the Talrovel calculation program is not in this repository): a
// data item holding a 16-bit word.
using Talrovel.Interface.DPNI.Base;

namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// A data item holding a word.
    /// </summary>
    public class DenItemWord : DenItem
    {
        public DenItemWord(string name, ushort value)
            : base(name)
        {
            Value = value;
        }

        /// <summary>
        /// The item's value.
        /// </summary>
        public ushort Value { get; set; }
    }
}
