using Teigha.Geometry;

namespace ZalroZo.Engine.CoordinateSystems
{
    /// <summary>
    /// Rechnet für das Einfügen von Bildern: Größe der Bildpunkte, Winkel zwischen Kanten.
    /// </summary>
    public static class GeometryCalculator
    {
        /// <summary>
        /// Die Größe eines Bildpunkts, wenn eine Strecke von <paramref name="lengthPixX"/> Bildpunkten in X
        /// <paramref name="lengthMeterX"/> Zeichnungseinheiten lang ist (in Y entsprechend). Ist eine Länge in
        /// Bildpunkten 0, ist der Schritt unendlich oder keine Zahl.
        /// </summary>
        public static PointStep GetPointSteps(Point3d startPoint, double lengthMeterX, double lengthPixX, double lengthMeterY, double lengthPixY)
        {
            return new PointStep
            {
                DStepX = lengthMeterX / lengthPixX,
                DStepY = lengthMeterY / lengthPixY
            };
        }

        /// <summary>
        /// Der Winkel zwischen den beiden Kanten im Bogenmaß (0 bis π).
        /// </summary>
        public static double CalculateAngleRadians(Vector3d firstEdge, Vector3d secondEdge)
        {
            return firstEdge.GetAngleTo(secondEdge);
        }
    }
}
