/*
 * Runs pipe-network clean-up passes over CAD lines and joins pairs of lines into one.
 * OptimizePipeNetwork reads the lines on the chosen logical layers and sends them through three
 * passes in turn: splitting at connection points, joining collinear pieces, then reconnecting
 * through RohrZuRohrnetzZuboxRegel. After each pass the lines are read back from the document and
 * wrapped as pipe-segment entities again for the next one. Every rule object created here shares
 * the _ProgressIndicator field. The two-line methods feed their lines, plus a bridging line for
 * the shortest-path join, to the collinear rule and return the first line it yields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Services.UserInterface;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Properties;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine;
using Teigha.Geometry;
using EntityId = System.String;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung
{
    public partial class RohrnetzOptimierer
    {
        /// <summary>
        /// Set by the constructor and overwritten by every OptimizePipeNetwork call, so rules
        /// created later in any method report to whichever indicator was assigned last.
        /// </summary>
        private IProgressIndicator _ProgressIndicator;

        public RohrnetzOptimierer(LeitungsVerbindungsAlgorithmus leitungsVerbindungsAlgorithmus, IProgressIndicator progressIndicator)
        {
            _ProgressIndicator = progressIndicator;
        }

        /// <summary>
        /// Marks each line's closing connection at the first of its end vertices, then hands both
        /// lines to the collinear rule and returns its first result. Each line needs at least one
        /// end vertex, or ToArray()[0] throws; an empty rule result makes op[0] throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public CadLine OptimiereLeitungen(CadDocument cadDocument, CadLine line1, CadLine line2)
        {
            var list = new List<CadLine> { line1, line2 };
            line1.ClosingConnection = new CadEntityConnection(line1.EndVertices.ToArray()[0], line1);
            line2.ClosingConnection = new CadEntityConnection(line2.EndVertices.ToArray()[0], line2);
            var verbindeColineareLeitungen = new VerbindeColineareLeitungenRegel(_ProgressIndicator);
            var op = verbindeColineareLeitungen.VerbindeColineareLeitungen(cadDocument, list).ToList();
            return op[0];
        }

        /// <summary>
        /// Order matters: each pass changes the drawing, so the lines are re-read from the layers
        /// by GetCadLinesForLayers and re-wrapped as entities before the next pass runs. A null
        /// document returns without doing anything.
        /// </summary>
        public void OptimizePipeNetwork(CadDocument cadDocument, IEnumerable<LogicalLayer> zuOptimierendeLayer, IProgressIndicator progressIndicator)
        {
            if(cadDocument == null)
                return;

            _ProgressIndicator = progressIndicator;

            var layerIds = zuOptimierendeLayer.Select(layer => layer.CadLayerID).ToList();
            var cadLines = cadDocument.ModelSpace.GetGraphicObjectsByLayers(layerIds).OfType<CadLine>();
            // Snapshot of the original lines. They stay in the drawing until the end, when this
            // list is removed after the new lines have been added.
            var cadGraphicsToBeRemovedFromDrawing = cadLines.ToList();

            var rohsegmentEntities = GetRohrsegmentEntities(cadLines);

            var trenneLeitungenAnAnschlussPunkten = new TrenneLeitungenAnAnschlussPunktenRegel(_ProgressIndicator);
            var trengeLeitungen = trenneLeitungenAnAnschlussPunkten.TrenneLeitungenAnAnschlussPunkten(cadDocument, rohsegmentEntities).ToList();

            var cadGraphicsToBeRemoved = GetCadLinesForLayers(cadDocument, layerIds, trengeLeitungen);
            // The lines re-read after splitting are queued for removal together with the
            // originals.
            cadGraphicsToBeRemovedFromDrawing.AddRange(cadGraphicsToBeRemoved);

            rohsegmentEntities = GetRohrsegmentEntities(cadGraphicsToBeRemoved);

            var verbindeColineareLeitungen = new VerbindeColineareLeitungenRegel(_ProgressIndicator);
            var collinearCadLInes = verbindeColineareLeitungen.VerbindeColineareLeitungen(cadDocument, rohsegmentEntities).ToList();

            cadGraphicsToBeRemoved = GetCadLinesForLayers(cadDocument, layerIds, collinearCadLInes);

            var rohrZuRohrnetzZuboxRegel = new RohrZuRohrnetzZuboxRegel(_ProgressIndicator)
            {
                RohrVerbinder = new GrenzflächeRohrVerbinder(cadDocument, _ProgressIndicator)
            };

            rohsegmentEntities = GetRohrsegmentEntities(cadGraphicsToBeRemoved);

            // Final pass: the connection algorithm runs RohrZuRohrnetzZuboxRegel, with a
            // GrenzflächeRohrVerbinder bound to this document, over the collinear-joined segments,
            // and the adjusted lines it yields are added to model space.
            var leitungsVerbindungsAlgorithmus = new LeitungsVerbindungsAlgorithmus(rohrZuRohrnetzZuboxRegel);
            var angepassteCadLines = leitungsVerbindungsAlgorithmus.VerbindeLeitungen(rohsegmentEntities, layerIds).ToList();
            cadDocument.ModelSpace.Add(angepassteCadLines);

            // Removal comes after the additions. The removed objects are also dropped from the
            // SelectionVisualizer singleton's selection.
            cadDocument.ModelSpace.Remove(cadGraphicsToBeRemovedFromDrawing);
            SelectionVisualizer.Instance.RemoveSelectedCadObjects(cadGraphicsToBeRemovedFromDrawing);
        }

        /// <summary>
        /// Splits the lines that host connections whose target geometry is a LineSegment3d, and
        /// returns the Kennzeichnung of each line the split produces. A null document returns an
        /// empty list.
        /// </summary>
        public IEnumerable<EntityId> TrenneLeitungenAnAnschlussPunkten(CadDocument cadDocument, IEnumerable<RohrnetzBaseEntity> rohrnetzEntities)
        {
            if(cadDocument == null)
                return new List<string>();

            // Ids are made distinct, so a connection listed by both entities it joins is handled
            // once. Example: entities A and B both holding connection id 7 give a single id.
            var connectionIds = rohrnetzEntities
                .SelectMany(rohrnetzEntity => rohrnetzEntity.ConnectedEntities
                .Where(connection => connection.TargetEntityAsGeometrie is LineSegment3d))
                .Select(con => con.ConnectionId)
                .Distinct()
                .ToList();

            // For each id, the first connection with that id across all entities is taken. This
            // lookup does not apply the LineSegment3d filter, so the first match in entity order
            // wins.
            var connections = connectionIds
                .Select(id => rohrnetzEntities
                    .SelectMany(rohrnetzEntity => rohrnetzEntity.ConnectedEntities)
                    .First(connection => connection.ConnectionId == id))
                .ToList();

            // With no line-segment connections, nothing is split and an empty list is returned.
            if (!connections.Any()) return new List<EntityId>();

            // Source-entity hosts that are CadLines, de-duplicated so that a line with several
            // connections is cloned only once. The clones, not the originals, are added to model
            // space and split.
            var cadLines = connections
                .Select(con => con.SourceEntity.LineAttachedHost)
                .Where(line => line is CadLine)
                .Cast<CadLine>()
                .Distinct()
                .Select(line => line.Clone())
                .Cast<CadLine>()
                .ToList();

            foreach (var cadLine in cadLines)
            {
                cadDocument.ModelSpace.AddGraphicObject(cadLine);
            }

            var cadLinesNeu = EnqueueSplitCadLines(cadDocument, connections, cadLines).ToList();

            // Only the temporary clones are removed here; the original host lines stay in model
            // space.
            cadDocument.ModelSpace.Remove(cadLines);

            return cadLinesNeu.Select(n => n.Kennzeichnung).ToList();
        }

        /// <summary>
        /// Passes the distinct CadLine hosts of the entities to EnqueueSplitCadLines uncloned, with
        /// its last argument true, and returns the Kennzeichnung of each line it yields. A null
        /// document returns an empty list.
        /// </summary>
        public IEnumerable<EntityId> VerbindeColineareLeitungen(CadDocument cadDocument, IEnumerable<RohrnetzBaseEntity> rohrnetzEntities)
        {
            if (cadDocument == null)
                return new List<string>();

            var cadLines = rohrnetzEntities
                .Select(con => con.LineAttachedHost)
                .Where(line => line is CadLine)
                .Cast<CadLine>()
                .Distinct()
                .ToList();

            var cadLinesNeu = EnqueueSplitCadLines(cadDocument, rohrnetzEntities, cadLines, true).ToList();

            return cadLinesNeu.Select(n => n.Kennzeichnung).ToList();
        }

        /// <summary>
        /// Wraps both lines as pipe-segment entities and returns the first line the collinear rule
        /// yields. If the rule yields none, the [0] indexer throws.
        /// </summary>
        public CadLine VerbindeColineareLeitungen(CadDocument cadDocument, CadLine line1, CadLine line2)
        {
            var cadLines = new List<CadLine> { line1, line2 };

            var rohrnetzEntities = GetRohrsegmentEntities(cadLines);

            var regel = new VerbindeColineareLeitungenRegel(_ProgressIndicator);
            var resultCadLines = regel.VerbindeColineareLeitungen(cadDocument, rohrnetzEntities).ToList();

            return resultCadLines[0];
        }

        /// <summary>
        /// Bridges two lines with the shortest of the four endpoint-to-endpoint segments and adds
        /// that bridge to model space. All three lines then go through the collinear rule, and its
        /// first result is returned. Example: line1 (0,0)-(1,0) and line2 (3,0)-(5,0) give
        /// candidate lengths 3, 5, 2 and 4, so the bridge is (1,0)-(3,0).
        /// </summary>
        public CadLine VerbindeLeitungenAufKuerzestemWeg(CadDocument cadDocument, CadLine line1, CadLine line2)
        {
            var lineSegments = GetAllePossibleConnectionLines(line1, line2);
            // OrderBy is stable, so when lengths are equal the candidate that comes first in
            // GetAllePossibleConnectionLines order wins.
            var lineSegment = lineSegments.OrderBy(n => n.LineLength).FirstOrDefault() ?? new LineSegment3d(line1.StartVertices.FirstOrDefault(), line1.EndVertices.FirstOrDefault());

            // The bridge is built in line1's document but added to the cadDocument argument.
            var line3 = new CadLine(line1.CadDocument, new[] { lineSegment.StartPoint.ToPoint3d(), lineSegment.EndPoint.ToPoint3d() });
            cadDocument.ModelSpace.AddGraphicObject(line3);

            var allCadLines = new List<CadLine> { line1, line2, line3 };

            var rohrnetzEntities = GetRohrsegmentEntities(allCadLines);

            var regel = new VerbindeColineareLeitungenRegel(_ProgressIndicator);
            var resultCadLines = regel.VerbindeColineareLeitungen(cadDocument, rohrnetzEntities).ToList();

            return resultCadLines[0];
        }

        /// <summary>
        /// Candidate order is start-start, start-end, end-start, end-end; this order decides ties
        /// in VerbindeLeitungenAufKuerzestemWeg.
        /// </summary>
        private static LineSegment3d[] GetAllePossibleConnectionLines(CadLine line1, CadLine line2)
        {
            var lineSegment1 = line1.LineSegment;
            var lineSegment2 = line2.LineSegment;

            var verbindungsLinie = new[]
            {
                new LineSegment3d(lineSegment1.StartPoint, lineSegment2.StartPoint),
                new LineSegment3d(lineSegment1.StartPoint, lineSegment2.EndPoint),
                new LineSegment3d(lineSegment1.EndPoint, lineSegment2.StartPoint),
                new LineSegment3d(lineSegment1.EndPoint, lineSegment2.EndPoint)
            };
            return verbindungsLinie;
        }
    }
}
