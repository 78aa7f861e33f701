// Stand-in for VectorDraw.Professional.vdPrimaries.vdPrimary of VectorDraw Professional (not served by any
// registry): the base of every object of a document. The stand-in cannot read or write DWG/DXF.
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdPrimaries
{
    /// <summary>
    /// An object of a drawing: layer, line type, block, layout or figure.
    /// </summary>
    public abstract class vdPrimary
    {
        /// <summary>
        /// The document the object belongs to.
        /// </summary>
        public virtual vdDocument Document { get; set; }
    }
}
