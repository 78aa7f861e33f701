using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Eine Transformation, die auf eine Blockreferenz des internen CAD angewandt wird: eine Skalierung an ihrem
    /// Einfügepunkt und eine Drehung um die Z-Achse. Sie beginnt als Identität.
    /// </summary>
    public class Geomentric3DTransformation
    {
        /// <summary>
        /// Die Arten der Transformation.
        /// </summary>
        public enum MethodeOfTransformaion
        {
            /// <summary>
            /// Skalieren (und drehen).
            /// </summary>
            SetScale
        }

        private readonly vdInsert _blockReference;

        public Geomentric3DTransformation(vdInsert blockReference)
        {
            _blockReference = blockReference;
            ScaleX = 1.0;
            ScaleY = 1.0;
            ScaleZ = 1.0;
        }

        public MethodeOfTransformaion Kind { get; set; }

        /// <summary>
        /// Die Faktoren der zuletzt angewandten Skalierung (1, solange keine angewandt ist).
        /// </summary>
        public double ScaleX { get; private set; }

        public double ScaleY { get; private set; }

        public double ScaleZ { get; private set; }

        /// <summary>
        /// Der Winkel der zuletzt angewandten Drehung um die Z-Achse (Bogenmaß).
        /// </summary>
        public double AngleInZ { get; private set; }

        /// <summary>
        /// Wendet die Transformation auf die Blockreferenz an: ihre Maßstäbe werden mit den Faktoren multipliziert, sie
        /// wird um den Winkel gedreht.
        /// </summary>
        public void Transform(double scaleX, double scaleY, double scaleZ, double angleInZ)
        {
            ScaleX = scaleX;
            ScaleY = scaleY;
            ScaleZ = scaleZ;
            AngleInZ = angleInZ;
            _blockReference.Xscale *= scaleX;
            _blockReference.Yscale *= scaleY;
            _blockReference.Zscale *= scaleZ;
            _blockReference.Rotation += angleInZ;
        }
    }

    /// <summary>
    /// Der Zugang zu den Transformationen der Figuren des internen CAD.
    /// </summary>
    public static class ExtendedEntityExtensions
    {
        /// <summary>
        /// Eine Transformation für die Figur: für eine Blockreferenz eine neue (die Identität), sonst <c>null</c>.
        /// </summary>
        public static Geomentric3DTransformation GetTypedTransformationManager(this vdExtendedEntity extendedEntity)
        {
            var blockReference = extendedEntity.Figure as vdInsert;
            return blockReference == null ? null : new Geomentric3DTransformation(blockReference);
        }
    }
}
