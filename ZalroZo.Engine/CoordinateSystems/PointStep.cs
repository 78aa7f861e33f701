namespace ZalroZo.Engine.CoordinateSystems
{
    /// <summary>
    /// Die Größe eines Bildpunkts in Zeichnungseinheiten: seine Breite (in X) und seine Höhe (in Y).
    /// </summary>
    public struct PointStep
    {
        /// <summary>
        /// Ein Bildpunkt ohne Ausdehnung.
        /// </summary>
        public static PointStep Zero
        {
            get { return new PointStep(); }
        }

        public double DStepX { get; set; }

        public double DStepY { get; set; }
    }
}
