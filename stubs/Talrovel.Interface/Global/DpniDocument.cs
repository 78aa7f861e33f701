// Stand-in for the DPNI document of the Talrovel calculation program (not in this repository): the document a
// selected object belongs to; holds what is set on it.
using System;

namespace Talrovel.Interface.Global
{
    /// <summary>
    /// A document of the Talrovel program.
    /// </summary>
    public class DpniDocument
    {
        /// <summary>
        /// The document's identity.
        /// </summary>
        public Guid Guid { get; set; }
    }
}
