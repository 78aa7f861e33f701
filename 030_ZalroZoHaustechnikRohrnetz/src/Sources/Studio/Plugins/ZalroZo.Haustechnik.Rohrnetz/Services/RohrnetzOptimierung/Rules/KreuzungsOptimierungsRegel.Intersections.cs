using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    public partial class KreuzungsOptimierungsRegel
    {
        /// <summary>
        /// Der Abstand, unter dem ein Schnittpunkt als Ende einer Leitung gilt (dort sind die Leitungen verbunden, sie
        /// kreuzen sich nicht).
        /// </summary>
        internal const double EndToleranz = CadLine.IgnoreModifiedLineThicknessInMM / 1000;

        /// <summary>
        /// Die Kreuzungen zweier Rohre unter den Schnitten der Sweep-Line: je Kreuzung der Punkt und für beide Rohre der
        /// Handle ihrer Linie mit dem Handle des Endes, das der Kreuzung am nächsten liegt ("Linie,Ende").
        /// </summary>
        private List<IntersectionItem> GetIntersectionPoints(List<IGrouping<Point3d, LinienSchnitt>> groups, Dictionary<string, RohrsegmentEntity> rohre, List<RohrsegmentEntity> pipes)
        {
            var items = new List<IntersectionItem>();
            // Only crossings away from both ends by more than EndToleranz count. Meeting at an end
            // is a connection.
            foreach (LinienSchnitt schnitt in groups.SelectMany(g => g).Where(s => s.IsCrossing(EndToleranz)))
            {
                RohrsegmentEntity rohr1 = FindeRohr(rohre, pipes, schnitt.Line1);
                RohrsegmentEntity rohr2 = FindeRohr(rohre, pipes, schnitt.Line2);
                // A crossing is skipped when either of its lines has no matching pipe.
                if (rohr1 == null || rohr2 == null)
                {
                    continue;
                }

                items.Add(CreateIntersectionItem(rohr1, rohr2, schnitt.Point));
            }
            return items;
        }

        /// <summary>
        /// Die Kreuzung zweier Rohre im Punkt.
        /// </summary>
        internal static IntersectionItem CreateIntersectionItem(RohrsegmentEntity rohr1, RohrsegmentEntity rohr2, Point3d punkt)
        {
            return new IntersectionItem
            {
                IntersectionPoint = punkt,
                IntersectionHandle1 = GetIntersectionHandle(rohr1, punkt),
                IntersectionHandle2 = GetIntersectionHandle(rohr2, punkt)
            };
        }

        private static RohrsegmentEntity FindeRohr(Dictionary<string, RohrsegmentEntity> rohre, List<RohrsegmentEntity> pipes, CadLine linie)
        {
            string handle = linie.Handle == null ? null : linie.Handle.Value;
            // Pipes in the dictionary are searched before the list, and the first match wins. A
            // line without a handle matches a pipe whose CadLineHandle is null.
            return rohre.Values.Concat(pipes).FirstOrDefault(p => p.CadLineHandle == handle);
        }

        private static string GetIntersectionHandle(RohrsegmentEntity rohr, Point3d punkt)
        {
            // On a tie the start point is used. Example: line handle "1F" with start handle "20"
            // gives "1F,20".
            string ende = rohr.StartPoint.DistanceTo(punkt) <= rohr.EndPoint.DistanceTo(punkt) ? rohr.StartPointHandle : rohr.EndPointHandle;
            return rohr.CadLineHandle + "," + ende;
        }

        /// <summary>
        /// Die Kreuzungen des Rohrs mit den anderen Rohren seiner Zeichnung (für ein Rohr, das gerade erfasst wurde), gesucht
        /// mit der Sweep-Line der Regel.
        /// </summary>
        public List<IntersectionItem> Validate(RohrsegmentEntity rohr)
        {
            // Without a drawing or a line the pipe cannot be searched, so an empty list is
            // returned.
            if (rohr.CadDocument == null || rohr.CadLineHandle == null)
            {
                return new List<IntersectionItem>();
            }

            // Reset keeps pipes from earlier calls out of this search.
            _intersectionSweepLineAlgorithmus.Reset();
            foreach (RohrsegmentEntity pipe in rohr.CadDocument.ModelSpace.GetGraphicObjects().OfType<CadLine>().Select(l => l.GetConvertedEntity()).OfType<RohrsegmentEntity>())
            {
                _intersectionSweepLineAlgorithmus.AddRohrsegmentEntity(pipe);
            }
            // The part before the comma is the line handle. Only crossings involving this pipe are
            // kept.
            return _intersectionSweepLineAlgorithmus.GetCrossingItems()
                .Where(item => new[] { item.IntersectionHandle1, item.IntersectionHandle2 }.Any(handle => handle.Split(',')[0] == rohr.CadLineHandle))
                .ToList();
        }
    }
}
