// Stand-in for Teigha.DatabaseServices.AttributeReference (ODA Teigha .NET, not served by any registry): an attribute
// of a block reference, holding the tag it is given. In Teigha it derives from DBText and Entity; the stand-in derives
// from DBObject directly.
namespace Teigha.DatabaseServices
{
    /// <summary>
    /// An attribute of a block reference.
    /// </summary>
    public class AttributeReference : DBObject
    {
        /// <summary>
        /// The attribute's tag (its name in the block).
        /// </summary>
        public string Tag { get; set; }
    }
}
