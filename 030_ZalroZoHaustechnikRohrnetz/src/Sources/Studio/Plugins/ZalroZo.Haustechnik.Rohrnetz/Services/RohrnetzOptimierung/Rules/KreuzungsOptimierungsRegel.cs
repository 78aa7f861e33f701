/*
 * Resolves crossings between pipe lines by cutting one line of each crossing and placing a
 * crossing symbol. Execute builds pipe-segment entities from every logical layer and finds
 * crossing points with a sweep line. For each crossing it first moves, on both lines, the endpoint
 * nearer the crossing, then chooses which pipe passes over and which is cut. ConnectRohrnetzEntity
 * splits the cut line, rewires its connections, recomputes the pieces' technical data and places a
 * symbol. Crossings handled there are recorded in _itemsMitSymbol, and InsertCrossingSymbols adds
 * a plain symbol at every other crossing. The private methods use the document stored by Execute,
 * so Execute must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    public partial class KreuzungsOptimierungsRegel
    {
        private readonly IHaustechnikContext _haustechnikContext;
        private readonly IntersectionSweepLineAlgorithmus _intersectionSweepLineAlgorithmus;
        /// <summary>
        /// Document of the current Execute call; every helper reads it.
        /// </summary>
        private CadDocument _cadDocument;
        /// <summary>
        /// Crossings that already received a symbol from ConnectRohrnetzEntity. IntersectionItem
        /// has no Equals override, so membership is by reference. Cleared at the start of each
        /// Execute.
        /// </summary>
        private readonly HashSet<IntersectionItem> _itemsMitSymbol = new HashSet<IntersectionItem>();

        public KreuzungsOptimierungsRegel(IHaustechnikContext haustechnikContext, IntersectionSweepLineAlgorithmus intersectionSweepLineAlgorithmus)
        {
            _haustechnikContext = haustechnikContext;
            _intersectionSweepLineAlgorithmus = intersectionSweepLineAlgorithmus;
        }

        public void Execute(CadDocument cadDocument)
        {
            _cadDocument = cadDocument;
            _itemsMitSymbol.Clear();

            var allLogicalLayers = _haustechnikContext.GetLogicalLayers();

            var cad2EntityConverter = TalrovelCadProvider.GetCad2EntityConverter();
            // Grouping by LogicalLayerId and flattening again only reorders the pipes, so each
            // layer's pipes sit together in first-seen layer order.
            var pipes = cad2EntityConverter.CreateEntitiesFromCadGraphicObjects(allLogicalLayers, _cadDocument.Primitives, false)
                        .OfType<RohrsegmentEntity>()
                        .GroupBy(pipe => pipe.LogicalLayerId)
                        .SelectMany(groups => groups)
                        .ToList();

            // Keyed by StartPointHandle; ToDictionary throws ArgumentException if two pipes share
            // a start-point handle.
            var rohre = pipes.OfType<RohrsegmentEntity>().ToDictionary(n => n.StartPointHandle, n => n);
            // The sweep line gets the pipes' CAD line handles. Its connections are grouped by
            // point, so each group holds everything meeting at one location.
            var crossLineSweeper = new IntersectionSweepLine(pipes.Select(n => n.CadLineHandle).ToHashSet());

            var groups = crossLineSweeper.Connections
                .GroupBy(con => con.Point)
                .ToList();

            var intersectionItems = GetIntersectionPoints(groups, rohre, pipes);

            // The first pass moves geometry for all crossings before any splitting, so the second
            // pass works on lines that are already adjusted. Each handle string is split at
            // commas, and field 0 is the CAD line handle.
            foreach (var intersectionItem in intersectionItems)
            {
                var connectionPointAndRohr1 = intersectionItem.IntersectionHandle1.Split(new[] { ',' }).ToList();
                var connectionPointAndRohr2 = intersectionItem.IntersectionHandle2.Split(new[] { ',' }).ToList();

                var cadLine1 = _cadDocument.ModelSpace.GetEntity<CadLine>(connectionPointAndRohr1[0]);
                var cadLine2 = _cadDocument.ModelSpace.GetEntity<CadLine>(connectionPointAndRohr2[0]);

                MoveLineStartPointsNearByIntersectionPoint(cadLine1, cadLine2, intersectionItem.IntersectionPoint);
            }

            // Second pass: field 1 of each handle must match the pipe's start or end point handle.
            // Crossings whose pipes cannot be found are skipped.
            foreach (var intersectionItem in intersectionItems)
            {
                var connectionPointAndRohr1 = intersectionItem.IntersectionHandle1.Split(new[] { ',' }).ToList();
                var connectionPointAndRohr2 = intersectionItem.IntersectionHandle2.Split(new[] { ',' }).ToList();

                var pipe1 = pipes.FirstOrDefault(pipe => pipe.CadLineHandle == connectionPointAndRohr1[0] && (pipe.StartPointHandle == connectionPointAndRohr1[1] || pipe.EndPointHandle == connectionPointAndRohr1[1]));
                var pipe2 = pipes.FirstOrDefault(pipe => pipe.CadLineHandle == connectionPointAndRohr2[0] && (pipe.StartPointHandle == connectionPointAndRohr2[1] || pipe.EndPointHandle == connectionPointAndRohr2[1]));

                if (pipe1 == null || pipe2 == null)
                    continue;

                var connectionPoint1 = new Point3d();
                var connectionPoint2 = new Point3d();

                var line1 = pipe1.LineSegment;
                var line2 = pipe2.LineSegment;

                // Choosing the line that stays whole. By default line1 passes over and line2 is
                // cut. A pipe shorter than a tenth of the other is cut. A greater Hoehe then
                // overrides length, so the higher pipe stays over. Example: lengths 0.5 and 6
                // (0.5·10 < 6) cut line1, but if pipe1.Hoehe is 2 and pipe2.Hoehe is 1, line1
                // stays over and line2 is cut.
                var overCrossingLine = line1;
                var zuTrennendeLine = line2;

                if (pipe1.LineSegment.IsEqualTo(pipe2.LineSegment))
                {
                    overCrossingLine = line1;
                    zuTrennendeLine = line2;
                }

                if (pipe1.LineSegment.LineLength * 10 < pipe2.LineSegment.LineLength)
                {
                    overCrossingLine = line2;
                    zuTrennendeLine = line1;
                }

                if (pipe2.LineSegment.LineLength * 10 < pipe1.LineSegment.LineLength)
                {
                    overCrossingLine = line1;
                    zuTrennendeLine = line2;
                }

                if (pipe1.Hoehe > pipe2.Hoehe)
                {
                    overCrossingLine = line1;
                    zuTrennendeLine = line2;
                }

                if (pipe2.Hoehe > pipe1.Hoehe)
                {
                    overCrossingLine = line2;
                    zuTrennendeLine = line1;
                }

                // Both branches take the start and end of the cut line, so the two connection
                // points are its ends whichever pipe it belongs to.
                if (zuTrennendeLine == line1)
                {
                    connectionPoint1 = zuTrennendeLine.StartPoint;
                    connectionPoint2 = zuTrennendeLine.EndPoint;
                }

                if (zuTrennendeLine == line2)
                {
                    connectionPoint1 = zuTrennendeLine.StartPoint;
                    connectionPoint2 = zuTrennendeLine.EndPoint;
                }

                // The CAD line to cut is found by segment equality, not by handle, among all lines
                // in model space. If none matches, the crossing is skipped and later gets a plain
                // symbol.
                var cadLines = cadDocument.ModelSpace.GetGraphicObjects().OfType<CadLine>().ToList();
                var zuTrennendeCadLine = cadLines.FirstOrDefault(n => n.LineSegment.IsEqualTo(zuTrennendeLine));
                if (zuTrennendeCadLine == null)
                    continue;

                ConnectRohrnetzEntity(connectionPoint1, connectionPoint2, zuTrennendeCadLine, overCrossingLine == line1 ? pipe1.RohrsegmentCad : pipe2.RohrsegmentCad, intersectionItem, intersectionItems);
            }

            // Crossings not marked in _itemsMitSymbol still receive a symbol at their intersection
            // point.
            InsertCrossingSymbols(intersectionItems);
        }

        /// <summary>
        /// For each of the two lines, the endpoint nearer the intersection is replaced by the start
        /// point of GetNormalizedLineSegmentForPoint for that point. On a tie the start point is
        /// replaced. The lines are changed in place.
        /// </summary>
        private void MoveLineStartPointsNearByIntersectionPoint(CadLine cadLine1, CadLine cadLine2, Point3d intersectionPoint)
        {
            foreach (var cadLine in new[] { cadLine1, cadLine2 })
            {
                var lineSegment = cadLine.LineSegment;
                var normalized = lineSegment.GetNormalizedLineSegmentForPoint(intersectionPoint);

                if (lineSegment.StartPoint.DistanceTo(intersectionPoint) <= lineSegment.EndPoint.DistanceTo(intersectionPoint))
                    cadLine.LineSegment = new LineSegment3d(normalized.StartPoint, lineSegment.EndPoint);
                else
                    cadLine.LineSegment = new LineSegment3d(lineSegment.StartPoint, normalized.StartPoint);
            }
        }

        /// <summary>
        /// Builds a horizontal line centred on the intersection to serve as the bridge. Its length
        /// is twice the distance between cadLine2's endpoints as projected by
        /// ProjectOnToHorizontalLine onto a reference line at cadLine2's angle. Returns null when
        /// cadLine1 is collinear with it, cadLine2 equals it, or cadLine1's angle to it is within
        /// tolerance.
        /// </summary>
        private CadLine GetHorizontalsteLinie(CadLine cadLine1, CadLine cadLine2, Point3d intersectionPoint)
        {
            var angle = cadLine2.LineSegment.Angle;
            var l1 = 1000.ConvertMetrischeEinheitVonMmInM();
            var insertionLine = new LineSegment3d(new Point3d(0, 0, 0), new Polar3d(angle, l1));

            var starting = cadLine2.LineSegment.StartPoint;
            var ending = cadLine2.LineSegment.EndPoint;
            var startProj = insertionLine.ProjectOnToHorizontalLine(starting);
            var endProj = insertionLine.ProjectOnToHorizontalLine(ending);

            var angle1 = insertionLine.StartPoint.GetVectorTo(startProj).GetExtendedRadian(insertionLine.StartPoint.GetVectorTo(endProj));
            // If the two projection vectors point the same way within tolerance, the reference
            // line's length replaces the projected distance. Example: a projected distance of 0.4
            // gives l2 = 0.8 and a line from X-0.4 to X+0.4 at the intersection's Y and z 0.
            var l2 = (angle1.IsSmallerThanTolerance()
                          ? insertionLine.LineLength
                          : startProj.DistanceTo(endProj)) * 2;

            var lineSegment = new LineSegment3d(new Point3d(intersectionPoint.X - l2 / 2, intersectionPoint.Y, 0), new Polar3d(0, l2));

            if (cadLine1.LineSegment.IsCollinearWith(lineSegment))
                return null;

            if (cadLine2.LineSegment.IsEqualTo(lineSegment))
                return null;

            var dri = cadLine1.GetAngleTo(lineSegment).IsSmallerThanTolerance();
            if (dri)
                return null;

            // The returned line is not yet in model space; ConnectRohrnetzEntity adds it only
            // after the final split succeeds.
            var cadLine = new CadLine(_cadDocument, new[]
                {
                    lineSegment.StartPoint.ToPoint3d(),
                    lineSegment.EndPoint.ToPoint3d()
                });

            return cadLine;
        }

        /// <summary>
        /// A crossing entity that carries only the crossing SymbolId; each call returns a new
        /// instance.
        /// </summary>
        private ZalroZo.Haustechnik.Rohrnetz.Entities.RohrnetzEntity CreateÜberSprungRohrnetzEntity()
        {
            return new ZalroZo.Haustechnik.Rohrnetz.Entities.RohrnetzEntity { SymbolId = RohrnetzConstants.CrossingSymbol };
        }

        /// <summary>
        /// True when the point lies inside the normalized segment that
        /// GetNormalizedLineSegmentForPoint returns for it, tested as a zero-length segment.
        /// </summary>
        private bool IsValidPosition(LineSegment3d lineSegment, Point3d point)
        {
            return lineSegment.GetNormalizedLineSegmentForPoint(point).IsPointInLineSegment(new LineSegment3d(point, point));
        }

        /// <summary>
        /// Bridges one crossing. It builds the horizontal over line, may snap the crossing point to
        /// an end of the cut line, and rewires the pipe's connections. If the pipe appears in
        /// another crossing item, it also splits at the crossing. It then splits at the over line's
        /// ends, distributes technical data and inserts a rotated symbol. Any early return leaves
        /// the item out of _itemsMitSymbol, so InsertCrossingSymbols places a plain symbol for it
        /// instead.
        /// </summary>
        private void ConnectRohrnetzEntity(Point3d connectionPoint1, Point3d connectionPoint2, CadLine zuTrennendeCadLine, CadLine overCrossingCadLine, IntersectionItem intersectionItem, IEnumerable<IntersectionItem> intersectionItems)
        {
            var overCrossingLine = GetHorizontalsteLinie(zuTrennendeCadLine, overCrossingCadLine, intersectionItem.IntersectionPoint);
            if (overCrossingLine == null)
                return;

            var rohrsegmentEntity = CreateÜberSprungRohrnetzEntity();
            if (rohrsegmentEntity == null)
                return;
            var zuTrennendeLine = zuTrennendeCadLine.LineSegment;

            // splitX1 is the cut line shifted back along its direction so that it starts 0.15
            // before connectionPoint1; splitX2 is shifted so that its end lies 0.15 beyond
            // connectionPoint2. If the over line is collinear with either shift and that end is a
            // valid position, the crossing point snaps to that end.
            var splitX1 = ((LineSegment3d)zuTrennendeLine.Clone());
            var newPoint1 = connectionPoint1.PolarPoint3d(zuTrennendeLine.AsVector().Angle, -0.15);
            splitX1.TranslateBy(newPoint1 - zuTrennendeLine.StartPoint);

            var splitX2 = ((LineSegment3d)zuTrennendeLine.Clone());
            var newPoint2 = connectionPoint2.PolarPoint3d(zuTrennendeLine.GetReversed().AsVector().Angle, -0.15);
            splitX2.TranslateBy(newPoint2 - zuTrennendeLine.EndPoint);

            if (overCrossingLine.LineSegment.IsCollinearWith(splitX1))
                if (IsValidPosition(zuTrennendeLine, connectionPoint1))
                    intersectionItem.IntersectionPoint = connectionPoint1;

            if (overCrossingLine.LineSegment.IsCollinearWith(splitX2))
                if (IsValidPosition(zuTrennendeLine, connectionPoint2))
                    intersectionItem.IntersectionPoint = connectionPoint2;

            var splittLinie = _cadDocument.ModelSpace.GetEntity<CadLine>(zuTrennendeCadLine.Handle);

            // The split tolerance is CadLine.IgnoreModifiedLineThicknessInMM truncated to int and
            // passed through ConvertMetrischeEinheitVonMmInM.
            var splitter = new LinieAufteiler(((int)CadLine.IgnoreModifiedLineThicknessInMM).ConvertMetrischeEinheitVonMmInM());

            var modelBuilder = TalrovelCadProvider.GetModelBuilder(_cadDocument);
            // AttachChildEntities on the line's current model-space instance yields the pipe
            // entity. Without an ElementId, nothing is split and no symbol is placed here.
            var tempPipe = modelBuilder.AttachChildEntities(splittLinie) as RohrsegmentEntity;
            tempPipe.Kennzeichnung = zuTrennendeCadLine.Handle;
            if (string.IsNullOrEmpty(tempPipe.ElementId))
                return;
            // The pipe is split at the crossing only when its ElementId is a comma-separated field
            // of some crossing's handle strings. Kennzeichnung then becomes handle,ElementId, and
            // the pipe gets three connections: the start and end of the first piece and the end of
            // the second.
            if (intersectionItems.Any(n => n.IntersectionHandle1.Split(new[] { ',' }).ToList().Contains(tempPipe.ElementId) ||
                                           n.IntersectionHandle2.Split(new[] { ',' }).ToList().Contains(tempPipe.ElementId)))
            {
                var newCadlines1 = splitter.Split(splittLinie, tempPipe.ElementId, new Point3d[] { intersectionItem.IntersectionPoint }).ToList();
                if (newCadlines1.Count < 2)
                    return;

                tempPipe.Kennzeichnung = zuTrennendeCadLine.Handle + "," + tempPipe.ElementId;
                var cadEntityConnection1 = new CadEntityConnection(newCadlines1[0], tempPipe, ConnectionPointEnum.StartPoint);
                var cadEntityConnection2 = new CadEntityConnection(newCadlines1[0], tempPipe, ConnectionPointEnum.EndPoint);
                var cadEntityConnection3 = new CadEntityConnection(newCadlines1[1], tempPipe, ConnectionPointEnum.EndPoint);

                // Neighbours of the start connection are copied to the end connection before each
                // Address attribute is rewritten as the neighbours' text joined by
                // EntityIdDelimiter.
                foreach (var t in cadEntityConnection1.Geometrie.TargetEntityNeighbors)
                    cadEntityConnection2.Geometrie.AddTargetEntityNeighbor(t);

                cadEntityConnection2.Geometrie.UpdateAttributeValue(modelBuilder.GetAttributeName(ConstMetadatum.Address), cadEntityConnection2.Geometrie.TargetEntityNeighbors.Select(n => n.AsText()).Join(RohrnetzConstants.EntityIdDelimiter));
                cadEntityConnection1.Geometrie.UpdateAttributeValue(modelBuilder.GetAttributeName(ConstMetadatum.Address), cadEntityConnection1.Geometrie.TargetEntityNeighbors.Select(n => n.AsText()).Join(RohrnetzConstants.EntityIdDelimiter));
                cadEntityConnection3.Geometrie.UpdateAttributeValue(modelBuilder.GetAttributeName(ConstMetadatum.Address), cadEntityConnection3.Geometrie.TargetEntityNeighbors.Select(n => n.AsText()).Join(RohrnetzConstants.EntityIdDelimiter));

                tempPipe.ConnectedEntities = new List<CadEntityConnection>
                {
                        new CadEntityConnection(newCadlines1[0], tempPipe, ConnectionPointEnum.StartPoint),
                        new CadEntityConnection(newCadlines1[0], tempPipe, ConnectionPointEnum.EndPoint),
                        new CadEntityConnection(newCadlines1[1], tempPipe, ConnectionPointEnum.EndPoint),
                };
                // The original line leaves model space here, and the crossing entity's property
                // values are then copied onto the pipe.
                _cadDocument.ModelSpace.Remove(zuTrennendeCadLine);

                modelBuilder.CopyPropertyValues(rohrsegmentEntity, tempPipe, false);
            }
            else
            {
                // When no other crossing involves this pipe, the whole line keeps just a start and
                // an end connection.
                var cadEntityConnection1 = new CadEntityConnection(splittLinie, tempPipe, ConnectionPointEnum.StartPoint);
                var cadEntityConnection2 = new CadEntityConnection(splittLinie, tempPipe, ConnectionPointEnum.EndPoint);

                foreach (var t in cadEntityConnection1.Geometrie.TargetEntityNeighbors)
                    cadEntityConnection2.Geometrie.AddTargetEntityNeighbor(t);
                cadEntityConnection2.Geometrie.UpdateAttributeValue(modelBuilder.GetAttributeName(ConstMetadatum.Address), cadEntityConnection2.Geometrie.TargetEntityNeighbors.Select(n => n.AsText()).Join(RohrnetzConstants.EntityIdDelimiter));
                cadEntityConnection1.Geometrie.UpdateAttributeValue(modelBuilder.GetAttributeName(ConstMetadatum.Address), cadEntityConnection1.Geometrie.TargetEntityNeighbors.Select(n => n.AsText()).Join(RohrnetzConstants.EntityIdDelimiter));
                tempPipe.ConnectedEntities = new List<CadEntityConnection>
                {
                        new CadEntityConnection(splittLinie, tempPipe, ConnectionPointEnum.StartPoint),
                        new CadEntityConnection(splittLinie, tempPipe, ConnectionPointEnum.EndPoint),
                };
            }

            // SetzeDefaultTeilstreckenDaten may remove the line from model space by handle, so it
            // is looked up again. A line still found under that handle is used; otherwise the
            // instance already held is kept.
            SetzeDefaultTeilstreckenDaten(zuTrennendeCadLine);

            var file = _cadDocument.ModelSpace.GetGraphicObjects().OfType<CadLine>().FirstOrDefault(n => n.Handle == zuTrennendeCadLine.Handle);
            if (file != null)
                zuTrennendeCadLine = file;

            // Second split at the over line's two ends. Fewer than two pieces aborts before the
            // over line is added or the symbol is placed.
            var newCadlines = splitter.Split(zuTrennendeCadLine, new Point3d[] { overCrossingLine.StartPoint, overCrossingLine.EndPoint });
            if (newCadlines.Length < 2)
                return;
            _cadDocument.ModelSpace.Remove(zuTrennendeCadLine);
            _cadDocument.ModelSpace.AddGraphicObject(overCrossingLine);

            // Both pieces get section number 1. The symbol goes at the over line's interior point
            // with the over line's angle, and the item is marked so InsertCrossingSymbols skips
            // it.
            TeileTechnischeDatenAuf(newCadlines[0], newCadlines[1], new TeilstreckenInfo { TeilstreckeAnzahl = 1 });
            InsertÜberSprungEntity(rohrsegmentEntity.LogicalLayerId, rohrsegmentEntity, overCrossingLine.LineSegment.InteriorPoint3d, CalculateSymbolRotation(overCrossingLine.LineSegment));
            _itemsMitSymbol.Add(intersectionItem);
        }

        /// <summary>
        /// Resets section data for a line. It removes the line from model space by handle, and for
        /// symbol entities splits it into two pieces with technical data. It then sets the
        /// settings' voltage level and updates the settings with the layer's pipe drawing defaults.
        /// Returns early when no entity or ElementId is found.
        /// </summary>
        private void SetzeDefaultTeilstreckenDaten(CadLine cadLine)
        {
            IEnumerable<CadLine> newCadlines2;

            var repository = TalrovelCadProvider.GetCadEntityRepository(_cadDocument);
            var modelBuilder = repository.ModelBuilder;

            var tempPipe = modelBuilder.AttachChildEntities(_cadDocument.ModelSpace.GetEntity<CadLine>(cadLine.Handle));

            if (tempPipe == null || string.IsNullOrEmpty(tempPipe.ElementId))
            {
                return;
            }
            _cadDocument.ModelSpace.Remove(_cadDocument.ModelSpace.GetEntity<CadLine>(cadLine.Handle));

            if (tempPipe is SymbolEntityBase)
            {
                var splitter = new LinieAufteiler()
                {
                    ObjectScale = ((int)CadLine.IgnoreModifiedLineThicknessInMM).ConvertMetrischeEinheitVonMmInM()
                };

                newCadlines2 = splitter.Split(cadLine);
                if (newCadlines2.Count() < 2)
                    return;

                TeileTechnischeDatenAuf(newCadlines2.ToArray()[0], newCadlines2.ToArray()[1], new TeilstreckenInfo { TeilstreckeAnzahl = 1 });
            }

            // The layer is looked up by the entity's LogicalLayerId. The rest runs only for a
            // pipeline measurement definition whose defaults are PipeCadDrawingAttributes.
            var logicalLayer = _haustechnikContext.GetLogicalLayers()[tempPipe.LogicalLayerId];
            if (logicalLayer != null)
            {
                var measurementDefinition = logicalLayer.FindMeasurementDefinition(tempPipe.MeasurementDefinitionElement.Id);
                if (measurementDefinition is PipelineMeasurementDefinitionElement pipelineMeasurementDefinition)
                {
                    var settings = pipelineMeasurementDefinition.CreateCadDrawingAttributesWithDefaults();

                    if (settings is PipeCadDrawingAttributes)
                    {
                        var drawingAttribute = (PipeCadDrawingAttributes)settings;

                        // The voltage comes from the settings' Spannungsebene, else from the
                        // feed-point voltage level, else 0. A new Spannungsebene with that value
                        // then replaces the current one.
                        var spannungsebeneBemessungsspannung = repository.Settings.Spannungsebene != null
                                                                          ? repository.Settings.Spannungsebene.Bemessungsspannung
                                                                          : repository.Settings.EinspeisungspunktSpannungsebene != null
                                                                              ? repository.Settings.EinspeisungspunktSpannungsebene.Bemessungsspannung
                                                                              : default(double);

                        var spannungsebene = new Spannungsebene()
                        {
                            Bemessungsspannung = spannungsebeneBemessungsspannung
                        };

                        repository.Settings.Spannungsebene = spannungsebene;

                        repository.Settings.Update(drawingAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// For each of the two pieces: builds its entity, gives it start and end connections and a
        /// computed length, and writes properties and metadata. It then runs an Undefined execution
        /// scope, writes metadata again, converts the entity back to CAD and adds the result to
        /// model space.
        /// </summary>
        private void TeileTechnischeDatenAuf(CadLine newCadLine1, CadLine newCadLine2, TeilstreckenInfo teilstreckenInfo)
        {
            var modelBuilder = TalrovelCadProvider.GetModelBuilder(_cadDocument);

            foreach (var cadLine in new[] { newCadLine1, newCadLine2 })
            {
                var pipe = modelBuilder.AttachChildEntities(_cadDocument.ModelSpace.GetEntity<CadLine>(cadLine.Handle));
                // Length is the arc plus slope times height. Example: arc 5.0, Gefaelle 0.02 and
                // height 3 give 5.06, which is stored rounded to three places in Laenge and
                // Baulaenge.
                var length = pipe.GetArc() + pipe.Gefaelle * pipe.GetHeight();
                var cadEntityConnection1 = new CadEntityConnection(cadLine, pipe, ConnectionPointEnum.StartPoint);
                var cadEntityConnection2 = new CadEntityConnection(cadLine, pipe, ConnectionPointEnum.EndPoint);
                pipe.ConnectedEntities = new List<CadEntityConnection>() { cadEntityConnection1, cadEntityConnection2 };

                pipe.Menge = (int)(1000.ConvertMetrischeEinheitVonMmInM() * 100).RoundToDecimalPlaces(2); // Datensatz pro 100m
                pipe.Laenge = length.RoundToDecimalPlaces(3);
                pipe.Baulaenge = length.RoundToDecimalPlaces(3);
                // Position and section number both take TeilstreckeAnzahl.
                pipe.Position = teilstreckenInfo.TeilstreckeAnzahl;
                pipe.Teilstreckennummer = teilstreckenInfo.TeilstreckeAnzahl;
                pipe.Bemessungsstrom = 1;
                // Each iteration overwrites Verbindungspunkte, so it ends with the Id of the last
                // connection, here the end-point one.
                for (var i = 0; i < pipe.ConnectedEntities.Count; i++)
                    pipe.Verbindungspunkte = pipe.ConnectedEntities[i].Id;

                modelBuilder.UpdateAllPropertyValues(pipe);
                modelBuilder.UpdateAllMetadataValues(pipe, pipe.Metadata);

                var executionScope = modelBuilder.Settings.ExecutionScopeFactory.CreateExecutionScope(ExecutionType.Undefined);
                executionScope.Execute();

                modelBuilder.UpdateAllMetadataValues(pipe, pipe.Metadata);

                var newCad = modelBuilder.GetCad2EntityConverter().TryConvertEntityToCad(pipe, out var cadGraphicsToBeRemoved, false);
                _cadDocument.ModelSpace.AddGraphicObject(cadGraphicsToBeRemoved);
            }
        }

        /// <summary>
        /// Rotates point about moveToPoint and drops Z. rotationInDegree goes straight into
        /// Math.Cos and Math.Sin, which read radians. Example: point (2,1), centre (1,1) and
        /// rotation π/2 give (1,2).
        /// </summary>
        private Point3d GetAbsolutePointFromRelativePoint(Point3d point, Point3d moveToPoint, double rotationInDegree)
        {
            var tempPoint = point - moveToPoint;
            var rotatedPoint = new Point3d(tempPoint.X * Math.Cos(rotationInDegree) - tempPoint.Y * Math.Sin(rotationInDegree), tempPoint.X * Math.Sin(rotationInDegree) + tempPoint.Y * Math.Cos(rotationInDegree), 0);
            rotatedPoint = rotatedPoint + moveToPoint.GetAsVector();
            return rotatedPoint;
        }

        /// <summary>
        /// The symbol takes the segment's angle unchanged.
        /// </summary>
        private double CalculateSymbolRotation(LineSegment3d lineSegment)
        {
            return lineSegment.Angle;
        }

        /// <summary>
        /// By default the crossing block is used at width 40; a SymbolEntityBase uses its own block
        /// name and width 3.0. A missing block is created through SymbolTable.InsertCrossingSymbol
        /// with the chosen width and fetched again by name. The reference is rotated about its
        /// insertion point, carries the entity's XData and is put on layer number 0.
        /// </summary>
        private void InsertÜberSprungEntity(string layerId, ZalroZo.Haustechnik.Rohrnetz.Entities.RohrnetzEntity rohrnetzEntity, Point3d insertionPoint, double rotation)
        {
            var cadBlockName = RohrnetzConstants.CrossingSymbol;
            double symbolWidth = 40;
            const int layerNumber = 0;

            if (rohrnetzEntity is SymbolEntityBase)
            {
                var symbolinfo = ((SymbolEntityBase)rohrnetzEntity).CreateSymbolInfoData();
                cadBlockName = symbolinfo.CadBlockName;

                symbolWidth = 3.0d;
            }
            else
                cadBlockName = RohrnetzConstants.CrossingSymbol;

            var cadBlock = _cadDocument.GetBlock(cadBlockName);
            if (cadBlock == null)
            {
                var symbolTable = new SymbolTable(_haustechnikContext);
                if (symbolTable.InsertCrossingSymbol(symbolWidth))
                    cadBlock = _cadDocument.GetBlock(cadBlockName);
            }

            var blockReference = _cadDocument.ModelSpace.AppendBlockReference(insertionPoint, cadBlock.Name);
            blockReference.Rotate(insertionPoint, rotation);

            blockReference.ExtensionDictionary.UpdateObject("RohrtechnikTalrovelCadObject", rohrnetzEntity.GetXDataObject());
            blockReference.LayerNumber = layerNumber;
        }

        /// <summary>
        /// Places a plain crossing symbol, rotated to the angle of the line named in field 0 of
        /// IntersectionHandle1, for each crossing not in _itemsMitSymbol whose line still exists.
        /// </summary>
        private void InsertCrossingSymbols(IEnumerable<IntersectionItem> intersectionItems)
        {
            foreach (var intersectionItem in intersectionItems)
            {
                var cadLine = _cadDocument.ModelSpace.GetEntity<CadLine>(intersectionItem.IntersectionHandle1.Split(new[] { ',' })[0]);
                if (cadLine != null && !_itemsMitSymbol.Contains(intersectionItem))
                    InsertÜberSprungEntity(cadLine.LayerID, CreateÜberSprungRohrnetzEntity(), intersectionItem.IntersectionPoint, CalculateSymbolRotation(cadLine.LineSegment));
            }
        }
    }
}
