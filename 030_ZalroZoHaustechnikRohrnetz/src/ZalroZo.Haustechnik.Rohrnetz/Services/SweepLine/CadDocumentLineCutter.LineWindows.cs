using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    public partial class CadDocumentLineCutter
    {
        /// <summary>
        /// Der Abstand, unter dem ein Punkt auf einer Leitung liegt (in Metern).
        /// </summary>
        private const double Toleranz = CadLine.IgnoreModifiedLineThicknessInMM / 1000;

        /// <summary>
        /// Die Fenster der Bauteile einer Gruppe: je Bauteil mit mindestens zwei Anschlüssen die Strecke zwischen seinen
        /// beiden am weitesten auseinanderliegenden Anschlüssen (dort sitzt das Bauteil in der Leitung).
        /// </summary>
        private IEnumerable<LineSegment3d> CalculateLineWindows2(IGrouping<string, RohrnetzBaseEntity> bauteile)
        {
            var fenster = new List<LineSegment3d>();
            foreach (RohrnetzBaseEntity bauteil in bauteile)
            {
                Point3d[] punkte = bauteil.GetAllConnections().Select(c => c.VerbindungsPunkt).ToArray();
                // Every point is paired with every point, itself included, and the pairs are
                // sorted by distance, so the first pair is the farthest. With no connections the
                // pair is null.
                var paar = (from a in punkte from b in punkte orderby a.DistanceTo(b) descending select new { a, b }).FirstOrDefault();
                // A single connection, or connections that coincide, give a distance within
                // Toleranz and produce no window.
                if (paar != null && paar.a.DistanceTo(paar.b) > Toleranz)
                {
                    fenster.Add(new LineSegment3d(paar.a, paar.b));
                }
            }
            return fenster;
        }

        /// <summary>
        /// Schneidet die Fenster aus den Leitungen, in denen sie liegen: die Leitung wird an den Enden des Fensters geteilt,
        /// das Teil im Fenster fällt weg.
        /// </summary>
        private static void SplitEntityByWindows(CadDocument cadDocument, IEnumerable<LineSegment3d> windows)
        {
            // Toleranz is the CadLine thickness allowance converted from millimetres to metres.
            var splitter = new LinieAufteiler(Toleranz);
            foreach (LineSegment3d fenster in windows)
            {
                // Only the first pipe segment line that has both window ends within Toleranz is
                // cut; any further lines that match are left alone.
                CadLine leitung = cadDocument.ModelSpace.GetGraphicObjects()
                    .OfType<CadLine>()
                    .FirstOrDefault(l => l.GetConvertedEntity() is RohrsegmentEntity
                                         && l.LineSegment.GetClosestPointTo(fenster.StartPoint).DistanceTo(fenster.StartPoint) <= Toleranz
                                         && l.LineSegment.GetClosestPointTo(fenster.EndPoint).DistanceTo(fenster.EndPoint) <= Toleranz);
                if (leitung == null)
                {
                    continue;
                }

                CadLine[] teile = splitter.Split(leitung, new[] { fenster.StartPoint, fenster.EndPoint });
                // A piece is dropped when its midpoint lies in the window.
                foreach (CadLine imFenster in teile.Where(t => fenster.GetClosestPointTo(t.MidPoint).DistanceTo(t.MidPoint) <= Toleranz))
                {
                    cadDocument.ModelSpace.Remove(imFenster);
                }
                // The original line is removed when the split produced pieces, which take its
                // place, or when the window covers the line up to Toleranz.
                if (teile.Length > 0 || fenster.LineLength >= leitung.LineSegment.LineLength - Toleranz)
                {
                    cadDocument.ModelSpace.Remove(leitung);
                }
            }
        }
    }
}
