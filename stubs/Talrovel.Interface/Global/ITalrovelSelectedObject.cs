// Stand-in for Talrovel.Interface.Global.ITalrovelSelectedObject (the Talrovel calculation program is not in this
// repository): an object the program has selected and hands to the drawing.
using System;

namespace Talrovel.Interface.Global
{
    /// <summary>
    /// An object selected in the Talrovel program.
    /// </summary>
    public interface ITalrovelSelectedObject
    {
        /// <summary>
        /// The identity of the object's project.
        /// </summary>
        Guid ProjectGuid { get; }

        /// <summary>
        /// The version of the object's project.
        /// </summary>
        int ProjectVersion { get; }

        /// <summary>
        /// The kind of the object.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// The object's id within its project.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The document the object belongs to.
        /// </summary>
        DpniDocument DpniDocument { get; }
    }
}
