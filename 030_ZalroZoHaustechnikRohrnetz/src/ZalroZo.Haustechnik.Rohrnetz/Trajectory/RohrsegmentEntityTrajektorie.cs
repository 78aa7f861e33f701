using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Rohrnetz.Trajectory
{
    /// <summary>
    /// Die Trajektorie (der Verlauf) eines Rohrs: die Stützpunkte seiner Linie, denen weitere hinzugefügt werden, und die
    /// Kanten zwischen ihnen.
    /// </summary>
    public class RohrsegmentEntityTrajektorie : IDisposable
    {
        private readonly CadLine _line;
        private readonly List<Point3d> _stuetzpunkte;

        public RohrsegmentEntityTrajektorie(CadLine line, int fileVersion)
        {
            _line = line;
            _stuetzpunkte = new List<Point3d> { line.StartPoint, line.EndPoint };
            Trajektorie = new Trajektorie(this);
        }

        /// <summary>
        /// Der Verlauf mit seinen Kanten.
        /// </summary>
        public Trajektorie Trajektorie { get; private set; }

        internal IList<Point3d> Stuetzpunkte
        {
            get { return _stuetzpunkte; }
        }

        /// <summary>
        /// Fügt einen Stützpunkt ein: in die Kante, der er am nächsten liegt.
        /// </summary>
        public void AddStuetzpunkt(Konstruktionsparameter konstruktionsparameter)
        {
            Point3d point = konstruktionsparameter.Punkt;
            int index = Enumerable.Range(0, _stuetzpunkte.Count - 1)
                .OrderBy(i => _stuetzpunkte[i].DistanceTo(point) + point.DistanceTo(_stuetzpunkte[i + 1]) - _stuetzpunkte[i].DistanceTo(_stuetzpunkte[i + 1]))
                .First();
            _stuetzpunkte.Insert(index + 1, point);
        }

        /// <summary>
        /// Legt die Linie auf den ersten und den letzten Stützpunkt.
        /// </summary>
        public void RefreshStuetzpunkte()
        {
            _line.StartPoint = _stuetzpunkte.First();
            _line.EndPoint = _stuetzpunkte.Last();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Ein Verlauf aus Kanten zwischen Stützpunkten.
    /// </summary>
    public class Trajektorie
    {
        private readonly RohrsegmentEntityTrajektorie _owner;

        public Trajektorie(RohrsegmentEntityTrajektorie owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Die Kanten zwischen den Stützpunkten.
        /// </summary>
        public IEnumerable<LinearEdge> Kanten
        {
            get
            {
                IList<Point3d> points = _owner.Stuetzpunkte;
                return Enumerable.Range(0, points.Count - 1).Select(i => new LinearEdge(points[i], points[i + 1])).ToList();
            }
        }
    }

    /// <summary>
    /// Die Angabe, mit der ein Stützpunkt konstruiert wird: sein Punkt.
    /// </summary>
    public class Konstruktionsparameter
    {
        public Konstruktionsparameter(Point3d punkt)
        {
            Punkt = punkt;
        }

        public Point3d Punkt { get; private set; }
    }

    /// <summary>
    /// Eine gerade Kante zwischen zwei Punkten.
    /// </summary>
    public class LinearEdge
    {
        public LinearEdge(Point3d start, Point3d end)
        {
            Vector = new EdgeVector(start.GetVectorTo(end));
        }

        public EdgeVector Vector { get; private set; }
    }

    /// <summary>
    /// Die Richtung einer Kante.
    /// </summary>
    public class EdgeVector
    {
        public EdgeVector(Vector3d direction)
        {
            Direction = direction;
        }

        public Vector3d Direction { get; private set; }

        /// <summary>
        /// Die Richtung rückwärts (als Tangente am Anfang der Kante): ihr Winkel zur X-Achse.
        /// </summary>
        public EdgeDirection DirectionBackwards
        {
            get { return new EdgeDirection(Math.Atan2(-Direction.Y, -Direction.X)); }
        }
    }

    /// <summary>
    /// Eine Richtung in der XY-Ebene: ihr Winkel.
    /// </summary>
    public class EdgeDirection
    {
        public EdgeDirection(double angle)
        {
            Angle = angle;
        }

        public double Angle { get; private set; }
    }

    /// <summary>
    /// Die Toleranzen der Geometrie der Konstruktion.
    /// </summary>
    public static class GeometryTolerance
    {
        /// <summary>
        /// Der Winkel (Bogenmaß), unter dem Richtungen als gleich gelten.
        /// </summary>
        public const double DirectionAngleTolerance = 1e-6;
    }
}
