// Stand-in for Talrovel.Interface.Global.TalrovelSelectedObject (the Talrovel calculation program is not in this
// repository): a selected object; holds what is set on it.
using System;

namespace Talrovel.Interface.Global
{
    /// <summary>
    /// An object selected in the Talrovel program.
    /// </summary>
    public class TalrovelSelectedObject : ITalrovelSelectedObject
    {
        public Guid ProjectGuid { get; set; }

        public int ProjectVersion { get; set; }

        public string Type { get; set; }

        public string Id { get; set; }

        public DpniDocument DpniDocument { get; set; }
    }
}
