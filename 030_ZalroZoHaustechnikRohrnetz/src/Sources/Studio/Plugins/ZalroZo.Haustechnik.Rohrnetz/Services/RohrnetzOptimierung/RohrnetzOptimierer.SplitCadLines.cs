using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung
{
    public partial class RohrnetzOptimierer
    {
        /// <summary>
        /// Der Abstand, unter dem zwei Punkte als derselbe gelten (in Metern).
        /// </summary>
        internal const double Toleranz = CadLine.IgnoreModifiedLineThicknessInMM / 1000;

        /// <summary>
        /// Die Rohre der Linien unter den Grafikobjekten (eine Linie ohne Rohr erhält ein neues).
        /// </summary>
        private static List<RohrsegmentEntity> GetRohrsegmentEntities(IEnumerable<CadGraphicObject> cadGraphicObjects)
        {
            // Distinct removes repeats, so a pipe that several lines map to is returned only once.
            return cadGraphicObjects.OfType<CadLine>()
                .Select(line => (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(line))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Die Linien, die auf einem der Layer liegen (in der Zeichnung oder noch in keiner).
        /// </summary>
        private static List<CadLine> GetCadLinesForLayers(CadDocument cadDocument, IEnumerable<string> layerIds, IEnumerable<CadLine> cadLines)
        {
            // A set is used so each line's layer check is a single lookup.
            var layers = new HashSet<string>(layerIds);
            // Lines with no document are kept as well as lines of this document. Lines of other
            // documents are dropped.
            return cadLines.Where(line => layers.Contains(line.LayerID) && (line.CadDocument == null || line.CadDocument == cadDocument)).ToList();
        }

        /// <summary>
        /// Teilt die Linien an den Punkten der Anschlüsse.
        /// </summary>
        private IEnumerable<RohrnetzBaseEntity> EnqueueSplitCadLines(CadDocument cadDocument, IEnumerable<CadEntityConnection> connections, List<CadLine> cadLines)
        {
            return EnqueueSplitCadLines(cadDocument, connections.Select(con => con.VerbindungsPunkt), cadLines, false);
        }

        /// <summary>
        /// Teilt die Linien an den Anschlusspunkten der Objekte und verbindet danach auf Wunsch die Leitungen, die auf einer
        /// Geraden aneinanderstoßen.
        /// </summary>
        private IEnumerable<RohrnetzBaseEntity> EnqueueSplitCadLines(CadDocument cadDocument, IEnumerable<RohrnetzBaseEntity> rohrnetzEntities, List<CadLine> cadLines, bool verbindeColineare)
        {
            return EnqueueSplitCadLines(cadDocument, rohrnetzEntities.SelectMany(entity => entity.GetAllConnections()).Select(con => con.VerbindungsPunkt), cadLines, verbindeColineare);
        }

        /// <summary>
        /// Teilt die Linien an den Punkten (die Teile kommen in die Zeichnung) und verbindet auf Wunsch danach die
        /// Leitungen, die auf einer Geraden aneinanderstoßen (die verbundenen ersetzen in der Zeichnung ihre Teile). Gibt
        /// die Rohre der Linien zurück, mit dem Handle ihrer Linie als Kennzeichnung.
        /// </summary>
        private IEnumerable<RohrnetzBaseEntity> EnqueueSplitCadLines(CadDocument cadDocument, IEnumerable<Point3d> punkte, List<CadLine> cadLines, bool verbindeColineare)
        {
            // Materialized once because the splitter reuses the points for every line.
            Point3d[] teilungsPunkte = punkte.ToArray();
            var splitter = new LinieAufteiler(Toleranz);
            var linien = new List<CadLine>();
            foreach (CadLine cadLine in cadLines)
            {
                CadLine[] teile = splitter.Split(cadLine, teilungsPunkte);
                // An empty result means the line was not split. The original is kept so that no
                // line is lost.
                linien.AddRange(teile.Length > 0 ? teile : new[] { cadLine });
            }

            if (verbindeColineare)
            {
                // Merging runs after splitting and replaces the list with the merged lines.
                linien = new VerbindeColineareLeitungenRegel(_ProgressIndicator).VerbindeInDerZeichnung(cadDocument, linien);
            }

            // ToList creates the pipe entities once, not on every enumeration.
            return linien.Select(line =>
            {
                var rohr = (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(line);
                // A line without a handle gives a pipe with a null Kennzeichnung.
                rohr.Kennzeichnung = line.Handle == null ? null : line.Handle.Value;
                return (RohrnetzBaseEntity)rohr;
            }).ToList();
        }
    }
}
