namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Wie die Länge eines Textes gemessen wird: seine Richtung, seine Höhe, der Platz, in den er umbrochen wird.
    /// </summary>
    public class CadTextFilterParameter
    {
        public bool CalculateBreak { get; set; }

        public CadBlock.Rotation Direction { get; set; }

        public double TextHeight { get; set; }

        public double PossibleSpace { get; set; }

        public bool InverseColor { get; set; }
    }
}
