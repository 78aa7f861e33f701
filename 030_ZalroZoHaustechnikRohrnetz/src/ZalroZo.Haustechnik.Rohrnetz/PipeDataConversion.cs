using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Interface.DPNI;
using Teigha.Geometry;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    /// <summary>
    /// Die Klassen der DPNI-Grafikobjekte.
    /// </summary>
    public static class DPNIClassificator
    {
        public const string Bauteil = "BAUTEIL";

        public const string Rohr = "ROHR";
    }

    /// <summary>
    /// Rechnet Zeichnungskoordinaten in die Koordinaten der Rohrnetzdaten um. Die Rohrnetzdaten liegen in den Einheiten der
    /// Zeichnung (Meter); die Y-Achse kehrt der Aufrufer um.
    /// </summary>
    public static class VisioToNormTransformation
    {
        /// <summary>
        /// U and V pass values through unchanged, because the pipe data use the drawing's units;
        /// the Y flip is left to the caller.
        /// </summary>
        public static double U(double x)
        {
            return x;
        }

        public static double V(double y)
        {
            return y;
        }
    }

    /// <summary>
    /// Rechnet die Maße eines Bauteils in die der Rohrnetzdaten um.
    /// </summary>
    public static class PhisicalMeasurementConvert
    {
        public enum RotationDirection
        {
            ClockWise,
            CounterClockWise
        }

        /// <summary>
        /// Der Punkt zu einem Ortsvektor (der Bezugspunkt, z.B. "center", ist der Einfügepunkt des Bauteils).
        /// </summary>
        public static Point3d VectorToPoint3D(Vector3d vector, string anchor)
        {
            return new Point3d(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Zentimeter in Zeichnungseinheiten (Meter).
        /// </summary>
        public static double FromCentimeterToPipeDataDistance(double centimeter)
        {
            // Example: 250 cm gives 2.5 drawing units.
            return centimeter / 100.0;
        }

        /// <summary>
        /// Grad in Bogenmaß; im Uhrzeigersinn gezählte Winkel werden negativ.
        /// </summary>
        public static double FromDegreeToRadianAngle(double degree, RotationDirection direction)
        {
            // Example: 90 degrees gives π/2 ≈ 1.5708; clockwise the result becomes -1.5708.
            double radian = degree * Math.PI / 180.0;
            return direction == RotationDirection.ClockWise ? -radian : radian;
        }

        /// <summary>
        /// Die DPNI-Anschlüsse eines Bauteilsymbols: die, die es für die Übergabe an seinen Anschlusspunkten trägt.
        /// </summary>
        public static IEnumerable<Connection> ConnectionBauteil2DPNI(BauKomponentenSymbol symbol, GraphicObject graphicObject)
        {
            return symbol.Anschluesse;
        }
    }
}
