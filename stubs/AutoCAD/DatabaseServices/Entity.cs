// Stand-in for Autodesk.AutoCAD.DatabaseServices.Entity (AutoCAD .NET API, not served by any registry): a graphic object
// of a drawing with its layer and its extents; the stand-in records whether it is highlighted (there is no screen).
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A graphic object of a drawing.
    /// </summary>
    public abstract class Entity : DBObject
    {
        protected Entity()
        {
            Layer = "0";
        }

        /// <summary>
        /// The name of the entity's layer.
        /// </summary>
        public string Layer { get; set; }

        /// <summary>
        /// The box around the entity in world coordinates.
        /// </summary>
        public abstract Extents3d GeometricExtents { get; }

        /// <summary>
        /// Whether the entity is shown highlighted (stand-in: what Highlight and Unhighlight set).
        /// </summary>
        public bool IsHighlighted { get; private set; }

        public void Highlight()
        {
            IsHighlighted = true;
        }

        public void Unhighlight()
        {
            IsHighlighted = false;
        }
    }
}
