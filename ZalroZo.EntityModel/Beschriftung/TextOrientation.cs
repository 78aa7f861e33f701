using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Die Ausrichtung eines Beschriftungstextes: die Richtung, in der er geschrieben wird, ob er auf dem Kopf steht,
    /// und die Drehung der Beschriftung in Bogenmaß.
    /// </summary>
    public struct TextOrientation
    {
        public TextOrientation(CadBlock.Rotation textDirection, bool isUpSideDown, double rotation)
        {
            TextDirecton = textDirection;
            IsUpSideDown = isUpSideDown;
            Rotation = rotation;
        }

        /// <summary>
        /// Die Richtung, in der der Text geschrieben wird.
        /// </summary>
        public CadBlock.Rotation TextDirecton { get; set; }

        /// <summary>
        /// Gibt an, ob die Beschriftung auf dem Kopf steht.
        /// </summary>
        public bool IsUpSideDown { get; private set; }

        /// <summary>
        /// Die Drehung der Beschriftung in Bogenmaß (-π bis π).
        /// </summary>
        public double Rotation { get; private set; }

        /// <summary>
        /// Gibt an, ob der Text gegen die Leserichtung läuft (von rechts nach links oder von oben nach unten).
        /// </summary>
        public bool IsBack
        {
            get { return TextDirecton == CadBlock.Rotation.Angle180 || TextDirecton == CadBlock.Rotation.Angle90cw; }
        }
    }
}
