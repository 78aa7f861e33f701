using Teigha.Geometry;

namespace ZalroZo.CadEditor.XRefWizard.Calculator
{
    /// <summary>
    /// Arranges drawings attached as XRefs one above the other; VectorDraw attaches an XRef by the origin of its
    /// drawing, not by its insertion base point.
    /// </summary>
    internal class RangeArrangeForAttachAsXrefCalculator : ArrangeBoxesCalculator
    {
        #region Constructors

        public RangeArrangeForAttachAsXrefCalculator()
            : base(false)
        {
        }

        #endregion

        #region Methods

        protected override Point3d GetReferencePoint(BoundingBoxWithBasePoint boundingBox)
        {
            return Point3d.Origin;
        }

        #endregion
    }
}
