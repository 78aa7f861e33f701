using System;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    /// <summary>
    /// Ein Vektor in Polarkoordinaten der XY-Ebene: Winkel (im Bogenmaß, von der X-Achse) und Länge.
    /// </summary>
    public struct Polar3d
    {
        public Polar3d(double angle, double length)
        {
            Angle = angle;
            Length = length;
        }

        public double Angle { get; }

        public double Length { get; }

        public static implicit operator Vector3d(Polar3d polar)
        {
            return new Vector3d(Math.Cos(polar.Angle) * polar.Length, Math.Sin(polar.Angle) * polar.Length, 0);
        }
    }
}
