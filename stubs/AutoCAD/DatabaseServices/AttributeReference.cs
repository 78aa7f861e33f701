// Stand-in for Autodesk.AutoCAD.DatabaseServices.AttributeReference (AutoCAD .NET API, not served by any registry): an
// attribute of a block reference, a text under its tag.
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// An attribute of a block reference.
    /// </summary>
    public class AttributeReference : Entity
    {
        public string Tag { get; set; }

        public string TextString { get; set; }

        public override Extents3d GeometricExtents
        {
            get { return new Extents3d(); }
        }
    }
}
