using System.Linq;
using Talrovel.Services.UserInterface;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    /// <summary>
    /// Schließt Leitungen an die Bauteile an, in deren Box (Zubox) sie enden: mit dem Rohrverbinder.
    /// </summary>
    public class RohrZuRohrnetzZuboxRegel : RohrnetzOptimierungsRegel
    {
        public RohrZuRohrnetzZuboxRegel(IProgressIndicator progressIndicator)
            : base(progressIndicator)
        {
        }

        /// <summary>
        /// Der Verbinder, der die Enden einer Leitung an die Bauteile legt.
        /// </summary>
        public GrenzflächeRohrVerbinder RohrVerbinder { get; set; }

        /// <summary>
        /// Wendet die Regel auf die Leitung an.
        /// </summary>
        public void Anwenden(CadLine cadLine)
        {
            if (RohrVerbinder != null)
            {
                RohrVerbinder.VerbindeMitBauteilen(cadLine);
            }
        }
    }

    /// <summary>
    /// Legt die Enden einer Leitung, die in der Box (an der Grenzfläche) eines Bauteils der Zeichnung liegen, auf den
    /// nächsten Anschluss dieses Bauteils.
    /// </summary>
    public class GrenzflächeRohrVerbinder
    {
        private readonly CadDocument _cadDocument;
        private readonly IProgressIndicator _progressIndicator;

        public GrenzflächeRohrVerbinder(CadDocument cadDocument, IProgressIndicator progressIndicator)
        {
            _cadDocument = cadDocument;
            _progressIndicator = progressIndicator;
        }

        public void VerbindeMitBauteilen(CadLine cadLine)
        {
            var bauteile = _cadDocument.ModelSpace.GetGraphicObjects()
                .OfType<CadBlockReference>()
                .Select(block => new { Box = block.GetBoundingBox(), Bauteil = block.GetConvertedEntity() as RohrnetzEntity })
                .Where(b => b.Box != null && b.Bauteil != null && b.Bauteil.GetAllConnections().Any())
                .ToList();

            Point3d start = cadLine.StartPoint;
            Point3d ende = cadLine.EndPoint;
            foreach (var b in bauteile)
            {
                start = b.Box.IsInBoundingBox(start) ? NaechsterAnschluss(b.Bauteil, start) : start;
                ende = b.Box.IsInBoundingBox(ende) ? NaechsterAnschluss(b.Bauteil, ende) : ende;
            }

            if (start != cadLine.StartPoint || ende != cadLine.EndPoint)
            {
                cadLine.LineSegment = new LineSegment3d(start, ende);
            }
        }

        private static Point3d NaechsterAnschluss(RohrnetzEntity bauteil, Point3d punkt)
        {
            return bauteil.GetAllConnections().Select(c => c.VerbindungsPunkt).OrderBy(p => p.DistanceTo(punkt)).First();
        }
    }
}
