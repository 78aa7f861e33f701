// Stand-in for was.business.entities.BaseEntity (not served by any registry): the business entity a Talrovel drawing
// carries as its user data, with the scale the drawing converter (010) reads. It holds what is set on it.
namespace was.business.entities
{
    /// <summary>
    /// The business entity of a drawing.
    /// </summary>
    public class BaseEntity
    {
        /// <summary>
        /// The scale of the drawing, if one is set.
        /// </summary>
        public double? Scale { get; set; }
    }
}
