using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Ein Knotenpunkt des Rohrnetzes (Anfang oder Ende eines Rohrs) mit der Teilstrecke, die an ihm beginnt.
    /// </summary>
    public class KnotenpunktEntity
    {
        /// <summary>
        /// Die Id der Teilstrecke in der Rohrnetzberechnung.
        /// </summary>
        public string SectionId { get; set; }
    }

    /// <summary>
    /// Die Nennweite eines Rohrs: die berechnete und die vom Kunden festgelegte (NEWI).
    /// </summary>
    public class NennweiteEntity
    {
        public int Size { get; set; }

        public int Customer_NEWI { get; set; }
    }

    /// <summary>
    /// Die Darstellung eines Rohrs nach der Berechnung: seine Linie.
    /// </summary>
    public class RohrsegmentGraphicRepresentation
    {
        public RohrsegmentGraphicRepresentation(CadGraphicObject graphic)
        {
            Graphic = graphic;
        }

        public CadGraphicObject Graphic { get; private set; }
    }

    /// <summary>
    /// Die Darstellung eines Rohrs, das die Simulation als verstopft meldet.
    /// </summary>
    public class ObstructedRohrsegmentGraphicRepresentation : RohrsegmentGraphicRepresentation
    {
        public ObstructedRohrsegmentGraphicRepresentation(CadGraphicObject graphic)
            : base(graphic)
        {
        }
    }

    /// <summary>
    /// Die Darstellungen von Teilen eines Objekts (z.B. der Teilstrecken eines Rohrs).
    /// </summary>
    public class GraphRepresentationRepository
    {
        private readonly List<object> _graphRepresentations = new List<object>();

        public List<object> GraphRepresentations
        {
            get { return _graphRepresentations; }
        }
    }

    /// <summary>
    /// Die zweidimensionale Darstellung eines Teils eines Objekts: ihre grafischen Darstellungen.
    /// </summary>
    public class EntityGraphicRepresentation2D
    {
        private readonly GraphicRepresentationRepository _graphicRepresentationRepository = new GraphicRepresentationRepository();

        public GraphicRepresentationRepository GraphicRepresentationRepository
        {
            get { return _graphicRepresentationRepository; }
        }
    }

    /// <summary>
    /// Die grafischen Darstellungen einer Darstellung.
    /// </summary>
    public class GraphicRepresentationRepository
    {
        private readonly List<object> _graphicRepresentations = new List<object>();

        public List<object> GraphicRepresentations
        {
            get { return _graphicRepresentations; }
        }
    }

    /// <summary>
    /// Eine grafische Darstellung an einem Punkt (z.B. die Stelle eines Werts der Hydraulikdaten).
    /// </summary>
    public class PositionGraphicRepresentation2D
    {
        public PositionGraphicRepresentation2D(Point3d position)
        {
            Position = position;
        }

        public Point3d Position { get; private set; }
    }
}
