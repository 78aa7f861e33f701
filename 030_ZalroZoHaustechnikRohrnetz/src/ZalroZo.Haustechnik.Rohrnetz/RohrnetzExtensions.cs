using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    /// <summary>
    /// Die Erweiterungen der Geometrie, Zeichnungen und Listen, die das Rohrnetz-Plugin nutzt.
    /// </summary>
    public static class RohrnetzExtensions
    {
        /// <summary>
        /// Die Toleranz, unter der eine Länge oder ein Winkel als 0 gilt.
        /// </summary>
        private const double Tolerance = 1e-6;

        #region Punkte und Vektoren

        /// <summary>
        /// Gibt an, ob der andere Punkt höchstens den Abstand vom Punkt hat.
        /// </summary>
        public static bool IsInRange(this Point3d point, Point3d other, double range)
        {
            return point.DistanceTo(other) <= range;
        }

        /// <summary>
        /// Der Vektor vom Punkt zum anderen.
        /// </summary>
        public static Vector3d Vector3dTo(this Point3d point, Point3d other)
        {
            return point.GetVectorTo(other);
        }

        /// <summary>
        /// Der Ortsvektor des Punkts.
        /// </summary>
        public static Vector3d GetVector(this Point3d point)
        {
            return point.GetAsVector();
        }

        /// <summary>
        /// Der Punkt im Abstand in Richtung des Winkels (Bogenmaß, in der XY-Ebene) vom Punkt aus.
        /// </summary>
        public static Point3d PolarPoint3d(this Point3d point, double angle, double distance)
        {
            return point + new Vector3d(Math.Cos(angle), Math.Sin(angle), 0) * distance;
        }

        /// <summary>
        /// Der Punkt als Punkt der Zeichnung.
        /// </summary>
        public static Point3d ToPoint3d(this Point3d point)
        {
            return point;
        }

        /// <summary>
        /// Der Punkt mit auf Hundertstel gerundeten Koordinaten.
        /// </summary>
        public static Point3d ToMonetaryPoint3d(this Point3d point)
        {
            return new Point3d(Math.Round(point.X, 2), Math.Round(point.Y, 2), Math.Round(point.Z, 2));
        }

        /// <summary>
        /// Der Mittelpunkt zwischen den Punkten.
        /// </summary>
        public static Point3d GetMidPoint(this Point3d point, Point3d other)
        {
            return point + point.GetVectorTo(other) * 0.5;
        }

        /// <summary>
        /// Der Punkt mit den angegebenen Koordinaten (die übrigen bleiben).
        /// </summary>
        public static Point3d New(this Point3d point, double? x = null, double? y = null, double? z = null)
        {
            return new Point3d(x ?? point.X, y ?? point.Y, z ?? point.Z);
        }

        /// <summary>
        /// Eine veränderbare Kopie des Punkts.
        /// </summary>
        public static CadPoint3D Clone(this Point3d point)
        {
            return new CadPoint3D(point);
        }

        /// <summary>
        /// Der Winkel vom Vektor zum anderen in der XY-Ebene, gegen den Uhrzeigersinn, von 0 bis unter 2π.
        /// </summary>
        public static double GetExtendedRadian(this Vector3d vector, Vector3d other)
        {
            double angle = Math.Atan2(other.Y, other.X) - Math.Atan2(vector.Y, vector.X);
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        /// <summary>
        /// Die Ausdehnung der Punkte, <c>null</c>, wenn es keine gibt.
        /// </summary>
        public static BoundingBox GetBoundingBox(this IEnumerable<Point3d> points)
        {
            List<Point3d> list = points.ToList();
            return list.Any() ? BoundingBox.FromPoints(list) : null;
        }

        #endregion

        #region Strecken

        /// <summary>
        /// Die Richtung der Strecke in der XY-Ebene.
        /// </summary>
        public static Vector2d AsVector(this LineSegment3d lineSegment)
        {
            return new Vector2d(lineSegment.EndPoint.X - lineSegment.StartPoint.X, lineSegment.EndPoint.Y - lineSegment.StartPoint.Y);
        }

        /// <summary>
        /// Die Strecke in umgekehrter Richtung.
        /// </summary>
        public static LineSegment3d GetReversed(this LineSegment3d lineSegment)
        {
            return new LineSegment3d(lineSegment.EndPoint, lineSegment.StartPoint);
        }

        /// <summary>
        /// Der Lotfußpunkt des Punkts auf der Geraden der Strecke.
        /// </summary>
        public static Point3d ProjectOnToHorizontalLine(this LineSegment3d lineSegment, Point3d point)
        {
            return lineSegment.StartPoint + lineSegment.StartPoint.GetVectorTo(lineSegment.EndPoint) * GetLineParameter(lineSegment, point);
        }

        /// <summary>
        /// Der Punkt der Strecke, der dem Punkt am nächsten liegt (der Lotfußpunkt, an den Enden begrenzt).
        /// </summary>
        public static Point3d GetClosestPointTo(this LineSegment3d lineSegment, Point3d point)
        {
            double t = Math.Max(0, Math.Min(1, GetLineParameter(lineSegment, point)));
            return lineSegment.StartPoint + lineSegment.StartPoint.GetVectorTo(lineSegment.EndPoint) * t;
        }

        /// <summary>
        /// Der Parameter des Lotfußpunkts auf der Geraden der Strecke (0 am Anfang, 1 am Ende; 0 bei einer Strecke ohne
        /// Länge).
        /// </summary>
        private static double GetLineParameter(LineSegment3d lineSegment, Point3d point)
        {
            Vector3d direction = lineSegment.StartPoint.GetVectorTo(lineSegment.EndPoint);
            double lengthSquared = direction.LengthSqrd;
            if (lengthSquared == 0)
            {
                return 0;
            }
            Vector3d toPoint = lineSegment.StartPoint.GetVectorTo(point);
            return (toPoint.X * direction.X + toPoint.Y * direction.Y + toPoint.Z * direction.Z) / lengthSquared;
        }

        /// <summary>
        /// Der Schnittpunkt der Strecken in der XY-Ebene (auf der Höhe der ersten), <c>null</c>, wenn sie sich nicht
        /// schneiden oder parallel sind; als Geraden der Schnittpunkt ihrer Verlängerungen.
        /// </summary>
        public static Point3d? GetIntersectionPoint(this LineSegment3d lineSegment, LineSegment3d other, bool alsGeraden = false)
        {
            double dx = lineSegment.EndPoint.X - lineSegment.StartPoint.X, dy = lineSegment.EndPoint.Y - lineSegment.StartPoint.Y;
            double ex = other.EndPoint.X - other.StartPoint.X, ey = other.EndPoint.Y - other.StartPoint.Y;
            double denominator = dx * ey - dy * ex;
            if (Math.Abs(denominator) < Tolerance)
            {
                return null;
            }
            double fx = other.StartPoint.X - lineSegment.StartPoint.X, fy = other.StartPoint.Y - lineSegment.StartPoint.Y;
            double t = (fx * ey - fy * ex) / denominator;
            double u = (fx * dy - fy * dx) / denominator;
            if (!alsGeraden && (t < -Tolerance || t > 1 + Tolerance || u < -Tolerance || u > 1 + Tolerance))
            {
                return null;
            }
            return lineSegment.StartPoint + lineSegment.StartPoint.GetVectorTo(lineSegment.EndPoint) * t;
        }

        /// <summary>
        /// Die Strecke, ausgerichtet auf den Punkt: sie beginnt an ihrem Ende, das dem Punkt näher liegt.
        /// </summary>
        public static LineSegment3d GetNormalizedLineSegmentForPoint(this LineSegment3d lineSegment, Point3d point)
        {
            return lineSegment.StartPoint.DistanceTo(point) <= lineSegment.EndPoint.DistanceTo(point) ? lineSegment : lineSegment.GetReversed();
        }

        /// <summary>
        /// Gibt an, ob beide Enden der anderen Strecke auf der Strecke liegen.
        /// </summary>
        public static bool IsPointInLineSegment(this LineSegment3d lineSegment, LineSegment3d other)
        {
            return IsOnSegment(lineSegment, other.StartPoint) && IsOnSegment(lineSegment, other.EndPoint);
        }

        /// <summary>
        /// Gibt an, ob die Strecken auf derselben Geraden liegen.
        /// </summary>
        public static bool IsCollinearWith(this LineSegment3d lineSegment, LineSegment3d other)
        {
            return lineSegment.ProjectOnToHorizontalLine(other.StartPoint).IsEqualTo(other.StartPoint)
                && lineSegment.ProjectOnToHorizontalLine(other.EndPoint).IsEqualTo(other.EndPoint);
        }

        private static bool IsOnSegment(LineSegment3d lineSegment, Point3d point)
        {
            return Math.Abs(lineSegment.StartPoint.DistanceTo(point) + point.DistanceTo(lineSegment.EndPoint) - lineSegment.LineLength) <= Tolerance;
        }

        #endregion

        #region Zahlen und Listen

        /// <summary>
        /// Gibt an, ob der Wert (z.B. eine Länge) unter der Toleranz liegt.
        /// </summary>
        public static bool IsSmallerThanTolerance(this double value)
        {
            return Math.Abs(value) < Tolerance;
        }

        /// <summary>
        /// Gibt an, ob der Wert kleiner als der andere ist oder ihm bis auf die Toleranz gleicht.
        /// </summary>
        public static bool IsLessThanOrAlmostEqual(this double value, double other)
        {
            return value < other || IsEqualTo(value, other);
        }

        /// <summary>
        /// Gibt an, ob der Wert dem anderen bis auf die Toleranz gleicht.
        /// </summary>
        public static bool IsEqualTo(this double value, double other)
        {
            return Math.Abs(value - other) < Tolerance;
        }

        public static double RoundToDecimalPlaces(this double value, int decimalPlaces)
        {
            return Math.Round(value, decimalPlaces);
        }

        /// <summary>
        /// Die Länge in Millimetern in Metern.
        /// </summary>
        public static double ConvertMetrischeEinheitVonMmInM(this int millimeters)
        {
            return millimeters / 1000.0;
        }

        public static string Join(this IEnumerable<string> values, string separator)
        {
            return string.Join(separator, values);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items.ToList())
            {
                action(item);
            }
        }

        public static T[] ToDistinctArray<T>(this IEnumerable<T> items)
        {
            return items.Distinct().ToArray();
        }

        #endregion

        #region Zeichnungen

        /// <summary>
        /// Die Zeichnung des Studiodokuments.
        /// </summary>
        public static CadDocument AsCadDocument(this DwgDocument document)
        {
            return document.CadDocument;
        }

        /// <summary>
        /// Die Layer als Liste.
        /// </summary>
        public static IEnumerable<CadLayer> GetElements(this IEnumerable<CadLayer> layers)
        {
            return layers.ToList();
        }

        /// <summary>
        /// Kopiert die erweiterten Daten auf das Grafikobjekt.
        /// </summary>
        public static void ApplyOn(this IEnumerable<TalrovelCadXData> extendedData, CadGraphicObject graphicObject)
        {
            foreach (TalrovelCadXData entry in extendedData)
            {
                entry.CloneTo(graphicObject);
            }
        }

        #endregion
    }
}
