using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace ZalroZo.Engine.CoordinateSystems
{
    /// <summary>
    /// Das Raster der Bildpunkte, das die Fläche vom Ursprung bis zu den Punkten bedeckt: die Punkte werden um
    /// den Ursprung in die Achsen des Bildes gedreht; ein Bildpunkt ist so groß wie der Schritt mal dem Maßstab.
    /// Jede Zeile hat so viele Bildpunkte, wie die Breite der Fläche angefangene Schritte hat; der Rand der
    /// Fläche, der einen Bildpunkt nur zum Teil bedeckt, zählt als Fehler.
    /// </summary>
    public class PixelMatrix
    {
        /// <summary>
        /// Anteil eines Schritts, um den eine Länge von einem ganzen Vielfachen abweichen darf.
        /// </summary>
        private const double Tolerance = 1e-9;

        private readonly List<PixelLine> _lines = new List<PixelLine>();

        private PixelMatrix(double width, double height, double pixelWidth, double pixelHeight)
        {
            if (!(pixelWidth > 0) || !(pixelHeight > 0) || double.IsInfinity(pixelWidth) || double.IsInfinity(pixelHeight))
            {
                return;
            }

            double columns = width / pixelWidth;
            double rows = height / pixelHeight;
            int columnCount = Count(columns);
            int rowCount = Count(rows);
            int partialColumns = IsWhole(columns) ? 0 : 1;
            for (int row = 0; row < rowCount; row++)
            {
                bool partialRow = row == rowCount - 1 && !IsWhole(rows);
                _lines.Add(new PixelLine(columnCount, partialRow ? columnCount : partialColumns));
            }
        }

        /// <summary>
        /// Das Raster über die Fläche vom <paramref name="origin"/> bis zu den Punkten, gedreht um
        /// <paramref name="angle"/> (Bogenmaß, gegen den Uhrzeigersinn), mit Bildpunkten von
        /// <paramref name="pointStep"/> mal <paramref name="scale"/>.
        /// </summary>
        public static PixelMatrix GetInstance(List<Point3d> points, PointStep pointStep, Point3d origin, double scale, double angle)
        {
            double cos = Math.Cos(-angle);
            double sin = Math.Sin(-angle);
            var local = points.Select(point => point - origin)
                .Select(vector => new { X = vector.X * cos - vector.Y * sin, Y = vector.X * sin + vector.Y * cos })
                .ToList();
            double width = local.Select(point => Math.Abs(point.X)).DefaultIfEmpty(0.0).Max();
            double height = local.Select(point => Math.Abs(point.Y)).DefaultIfEmpty(0.0).Max();
            return new PixelMatrix(width, height, pointStep.DStepX * scale, pointStep.DStepY * scale);
        }

        /// <summary>
        /// Die Zeilen des Rasters von unten nach oben.
        /// </summary>
        public List<PixelLine> GetResultPixelsList()
        {
            return _lines.ToList();
        }

        private static int Count(double steps)
        {
            return IsWhole(steps) ? (int)Math.Round(steps) : (int)Math.Ceiling(steps);
        }

        private static bool IsWhole(double steps)
        {
            return Math.Abs(steps - Math.Round(steps)) <= Tolerance;
        }
    }
}
