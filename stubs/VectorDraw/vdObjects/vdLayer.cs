// Stand-in for VectorDraw.Professional.vdObjects.vdLayer and vdLineType of VectorDraw Professional (not served by
// any registry): the table entries figures refer to. The stand-in cannot read or write DWG/DXF.
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>
    /// A layer; the figures on it share this object, so renaming it renames their layer.
    /// </summary>
    public class vdLayer : vdPrimary
    {
        public vdLayer(string name)
        {
            Name = name;
            Color = 0xFFFFFF;
        }

        public virtual string Name { get; set; }

        /// <summary>
        /// The colour of the figures on the layer whose colour is "Layer" (white when not set).
        /// </summary>
        public vdColor Color { get; set; }

        /// <summary>
        /// The id of the layer: its name.
        /// </summary>
        public string Id
        {
            get { return Name; }
        }

        /// <summary>
        /// The pen (colour number) of the layer in the customised VectorDraw; negative marks the layer of figures laid
        /// in the ground.
        /// </summary>
        public int PenColor { get; set; }
    }

    /// <summary>
    /// A line type; the figures drawn with it share this object, so renaming it renames their line type.
    /// </summary>
    public class vdLineType : vdPrimary
    {
        public vdLineType(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
