namespace Talrovel.Physics.Kennlinien
{
    /// <summary>
    /// Stützpunkt einer <see cref="SplineKennlinie"/>.
    /// </summary>
    public class SplineStützPunkt
    {
        /// <summary>
        /// X-Wert des Stützpunktes (bspw. Temperatur)
        /// </summary>
        public double X { get; private set; }

        /// <summary>
        /// Y-Wert des Stützpunktes
        /// </summary>
        public double Y { get; private set; }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SplineStützPunkt"/>-Klasse.
        /// </summary>
        /// <param name="x">X-Wert des Stützpunktes.</param>
        /// <param name="y">Y-Wert des Stützpunktes.</param>
        public SplineStützPunkt(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
