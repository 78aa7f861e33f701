// Stand-in for the extended entity of a figure in the customised VectorDraw Professional the drawing converter (010)
// was written against (not served by any registry): the object of the application a figure belongs to, and how. The
// stand-in cannot read or write DWG/DXF; what is set here is held in memory only.
using VectorDraw.Professional.vdFigures;

namespace VectorDraw.Professional.vdPrimaries
{
    /// <summary>
    /// What the application keeps with a figure: the object the figure belongs to (<see cref="Parent"/>) and the kind
    /// of that relationship.
    /// </summary>
    public class vdExtendedEntity
    {
        internal vdExtendedEntity(vdFigure figure)
        {
            Figure = figure;
            ParentsRelationshipType = new vdRelationshipType();
        }

        /// <summary>
        /// The figure this belongs to.
        /// </summary>
        public vdFigure Figure { get; private set; }

        /// <summary>
        /// The object of the application the figure belongs to, or null.
        /// </summary>
        public object Parent { get; set; }

        /// <summary>
        /// How the figure belongs to its parent (id 0: it does not).
        /// </summary>
        public vdRelationshipType ParentsRelationshipType { get; set; }
    }

    /// <summary>
    /// The kind of relationship between a figure and its parent object.
    /// </summary>
    public class vdRelationshipType
    {
        public int Id { get; set; }
    }
}
