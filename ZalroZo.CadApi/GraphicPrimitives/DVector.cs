namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Ein Punkt oder Vektor in den Koordinaten des CAD-Kerns.
    /// </summary>
    public struct DVector
    {
        public DVector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }
}
