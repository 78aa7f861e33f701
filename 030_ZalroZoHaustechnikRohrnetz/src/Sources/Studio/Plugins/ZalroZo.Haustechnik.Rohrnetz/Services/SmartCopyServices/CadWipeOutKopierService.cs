/*
 * Copies the pipe-network content of a box the user chooses to one or more target points.
 * TryGetUserInput asks for the source box, then TrySmartCopy asks for points until the user gives
 * none. At each point, InsertTargetGraphicObjects builds a fresh preview block, trims lines
 * against the box, and creates new pipe segments and symbols for entities marked UnderCursor. It
 * then reconnects them and adds the resulting graphics to model space. Temporary blocks from
 * earlier placements are queued as erase actions, and CleanUp, run after the point loop, erases
 * them along with the current preview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Properties;
using Teigha.Colors;
using Teigha.Geometry;
using Vector3d = Teigha.Geometry.Vector3d;
using System.Linq;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.SmartCopyServices
{
    public class CadWipeOutKopierService
    {
        private readonly CadDocument _cadDocument;
        private readonly ICadEntityRepository _entityRepository;
        private Point3d? _basePoint;
        private CadPolyLine _boundingBoxMarker;
        private CadBlockReference _cursorCadBlockReference;
        /// <summary>
        /// True until the first target point is placed; it picks the cursor prompt for the next
        /// point.
        /// </summary>
        private bool _isFirstUserInput;
        /// <summary>
        /// The frame block and the temporary block that references it; every
        /// CreateBlockReferenceFromInnerElements call replaces both.
        /// </summary>
        private CadBlock _symbolCadBlock;
        private CadBlock _temporaryCadBlock;
        private BoundingBox _userSelectedBoundingBox;
        /// <summary>
        /// Maps each source entity handle to the handle of its copy. It is cleared per placement
        /// and used to copy child entities and closing lines; Add throws on a repeated source
        /// handle.
        /// </summary>
        protected Dictionary<string, string> CopiedHandles = new Dictionary<string, string>();
        /// <summary>
        /// Erase actions for preview objects of earlier placements; CleanUp runs and then clears
        /// them.
        /// </summary>
        private readonly List<Action> _placementCleanUps = new List<Action>();

        public CadWipeOutKopierService(CadDocument cadDocument, ICadEntityRepository entityRepository)
        {
            _cadDocument = cadDocument;
            _entityRepository = entityRepository;
        }

        /// <summary>
        /// Returns false when no box is selected, without CleanUp because nothing has been created
        /// yet. Otherwise CleanUp runs after TrySmartCopy whatever its result. The cursor is a
        /// cross during input and is reset on both paths.
        /// </summary>
        public bool TryGetUserInput()
        {
            _isFirstUserInput = true;

            Mouse.OverrideCursor = Cursors.Cross;
            _cadDocument.Editor.ClearSelection();

            if (!SelectSourceObjects())
            {
                Mouse.OverrideCursor = null;
                return false;
            }

            var isOk = TrySmartCopy();

            Mouse.OverrideCursor = null;
            CleanUp();

            return isOk;
        }

        private bool SelectSourceObjects()
        {
            _userSelectedBoundingBox = _cadDocument.Editor.SelectBox();
            return _userSelectedBoundingBox != null;
        }

        /// <summary>
        /// Returns false if the first point is cancelled. Each point given gets one copy. The loop
        /// ends when GetPoint returns no point or the preview reference is null, and the result is
        /// true only in the second case, so ending by cancel returns false even after copies were
        /// placed.
        /// </summary>
        private bool TrySmartCopy()
        {
            var insertPoint = _cadDocument.Editor.GetPoint(CadResources.RohrnetzCad_GetTargetBox_CursorMessage);
            if (insertPoint == null)
                return false;

            _cursorCadBlockReference = CreateBlockReferenceFromInnerElements();
            while (insertPoint.HasValue && _cursorCadBlockReference != null)
            {
                InsertTargetGraphicObjects(insertPoint.Value);

                _cursorCadBlockReference.Positions.Clear();
                _cursorCadBlockReference.Positions.Add(ZalroZo.CadApi.GraphicPrimitives.CadUtil.Point3dToDVector(insertPoint.Value));

                // The first re-prompt still shows the first-point message, because the flag is
                // reset only after this call.
                insertPoint = _cadDocument.Editor.GetPoint(_isFirstUserInput
                                                               ? CadResources.RohrnetzCad_GetTargetBox_CursorMessage
                                                               : CadResources.RohrnetzCad_GetNextInsertPoint_CursorMessage);
                _isFirstUserInput = false;
            }

            return insertPoint != null;
        }

        /// <summary>
        /// The frame block holds a rectangle and a filled polygon sized from the selected box. Its
        /// name uses the sortable "s" time format, which has seconds resolution, with colons
        /// replaced by dashes; the temporary block gets a GUID name. Both go on layer 20, and the
        /// returned reference sits at the origin.
        /// </summary>
        private CadBlockReference CreateBlockReferenceFromInnerElements()
        {
            var copyFrame = new CadPolylineRectangle(Color.FromColorIndex(ColorMethod.ByColor, (short)Colors.LineColorIndex));
            var polyLineInnerBoxNewNote = new CadPolygon(Color.FromColorIndex(ColorMethod.ByColor, (short)Colors.FillColorIndex), true);
            polyLineInnerBoxNewNote.AssignCornerByBoundingBox(_userSelectedBoundingBox);
            _symbolCadBlock = _cadDocument.ModelSpace.AddBlock("SymbolFrame." + DateTime.Now.ToString("s").Replace(":", "-"), copyFrame);
            _symbolCadBlock.Add(polyLineInnerBoxNewNote);
            _symbolCadBlock.LayerNumber = 20;
            _symbolCadBlock.LayoutActivate();

            _temporaryCadBlock = (CadBlock)_cadDocument.ModelSpace.AddGraphicObject(CadBlock.ClassName);
            _temporaryCadBlock.Name = "RohrnetzTemporaryBlock." + Guid.NewGuid();
            _temporaryCadBlock.ReferencedBlock = _symbolCadBlock;
            _temporaryCadBlock.LayerNumber = 20;

            return _temporaryCadBlock.AppendBlockReference(new DVector(0, 0, 0));
        }

        private void InsertTargetGraphicObjects(Point3d cursorPosition)
        {
            using (var executionScope = _entityRepository.ExecutionScopeFactory.CreateExecutionScope(ExecutionType.Copy))
            {
                var modelBuilder = _entityRepository.ModelBuilder;
                var settings = _entityRepository.Settings;

                var boundingBoxMarker = new CadPolyLine(_cadDocument, _userSelectedBoundingBox.Corners.ToArray());
                settings.ApplyCadAttributesToCadGraphicObject(true, boundingBoxMarker);
                settings.ApplyCadAttributesToCadGraphicObject(false, boundingBoxMarker);

                // The next call overwrites the block fields, so the previous blocks and the new
                // reference are captured here and queued for erasure in CleanUp.
                var previousTemporaryCadBlock = _temporaryCadBlock;
                var previousSymbolCadBlock = _symbolCadBlock;
                var tempCadBlockReference = CreateBlockReferenceFromInnerElements();
                _placementCleanUps.Add(() => tempCadBlockReference.Erase());
                _placementCleanUps.Add(() => previousTemporaryCadBlock.Erase());
                _placementCleanUps.Add(() => previousSymbolCadBlock.Erase());

                // Lines inside the new preview are trimmed against the box and moved into the
                // temporary block.
                CutElementsUnderTargetBoundingBox(tempCadBlockReference);

                CopiedHandles.Clear();
                var cad2EntityConverter = TalrovelCadProvider.GetCad2EntityConverter();

                // All primitives are converted to entities, but only RohrnetzBaseEntity instances
                // with Ownership.UnderCursor are copied.
                var allLayers = modelBuilder.GetAllLayerPlusFromDocument();
                var allEntities = cad2EntityConverter.CreateEntitiesFromCadGraphicObjects(allLayers, _cadDocument.Primitives);
                allEntities.ForEach(modelBuilder.AttachChildEntities);

                var zuKopierendeEntities = allEntities.Where(entity => entity.Ownership == Ownership.UnderCursor && entity is RohrnetzBaseEntity).Cast<RohrnetzBaseEntity>().ToList();

                // Predicates passed as exclusion factors: one matches pipe segments, the other
                // matches entities outside the copy set.
                var exkludeFactors = new List<Func<RohrnetzBaseEntity, bool>>()
                {
                    rohrnetzEntity => rohrnetzEntity is RohrsegmentEntity,
                    rohrnetzEntity => !zuKopierendeEntities.Contains(rohrnetzEntity)
                };
                var rohrsegmentEntities = modelBuilder.GetAllLineAttachedEntities<RohrnetzBaseEntity>(allEntities, exkludeFactors);

                var targetEntities = new List<RohrnetzBaseEntity>();

                // One counter feeds pipe ids, symbol names and connection ids. Example: a pipe
                // takes 1 (counter becomes 2); a following symbol with two connections is named
                // with 2, its connections get ids 2 and 3, and the counter ends at 5.
                var newEntityId = 1;
                foreach (var source in zuKopierendeEntities)
                {
                    RohrnetzBaseEntity copiedEntity;
                    if (source is RohrsegmentEntity)
                    {
                        var rohr = (RohrsegmentEntity)source;

                        var tempCadLine = CreateTempCadLineFromRohrsegmentEntity(rohr, cursorPosition);
                        var clonedLine = CloneCadLine(tempCadLine);

                        // Pipe ids have the form counter|GebaeudeId, and the copy starts with an
                        // empty Kennzeichnung. The source's start and end point entities are
                        // connected to the copy at the cursor.
                        var rohrsegment = new RohrsegmentEntity(clonedLine, $"{newEntityId.ToString()}|{settings.GebaeudeId}", settings.GebaeudeId, rohr.LogicalLayerId);
                        rohrsegment.Kennzeichnung = string.Empty;
                        modelBuilder.CopyPropertyValues(rohr, rohrsegment, settings.GebaeudeId, true);

                        rohrsegment.IsNewCreated = true;
                        rohrsegment.ExecutionType = ExecutionType.Copy;

                        var startPunkte = modelBuilder.GetStartPointEntities(rohrsegmentEntities, rohr);
                        startPunkte.ForEach(startPunkt => modelBuilder.ConnectEntity(startPunkt, rohrsegment, cursorPosition, false));

                        var endPunkte = modelBuilder.GetEndPointEntities(rohrsegmentEntities, rohr);
                        endPunkte.ForEach(endPunkt => modelBuilder.ConnectEntity(endPunkt, rohrsegment, cursorPosition, false));

                        copiedEntity = rohrsegment;
                    }
                    else
                    {
                        // Every copied entity that is not a RohrsegmentEntity is cast to
                        // RohrnetzEntity; any other type throws InvalidCastException.
                        var rohrnetzEntity = (RohrnetzEntity)source;
                        var tempGraphicObject = CreateTempSymbolFromRohrsegmentEntity(rohrnetzEntity, cursorPosition);
                        var clonedSymbol = CloneBlockReference((CadBlockReference)tempGraphicObject);
                        var layerId = modelBuilder.GetLayerId(clonedSymbol);
                        var newSymbolName = newEntityId.ToString() + TalrovelCad.StringIdSeparator + settings.GebaeudeId + TalrovelCad.StringIdSeparator + "SMC_" + rohrnetzEntity.Name; //SMC = *S*mart*C*opy

                        var entity = modelBuilder.CreateSymbolEntity(clonedSymbol, newSymbolName, layerId, settings.GebaeudeId);
                        entity.IsNewCreated = true;
                        entity.ExecutionType = ExecutionType.Copy;

                        var connections = modelBuilder.GetSymbolConnections(entity);

                        // Measurements are replaced by a single one at the cursor. Each connection
                        // is retargeted to the new symbol and given a new id.
                        entity.Measurements.Clear();
                        modelBuilder.AddMeasurement(entity, cursorPosition, cursorPosition);

                        foreach (var con in connections)
                        {
                            con.TargetSymbolEntity = entity;
                            con.ConnectionId = (newEntityId++).ToString();
                            modelBuilder.AddSymbolConnection(entity, con);
                        }

                        copiedEntity = entity;
                    }

                    newEntityId++;
                    copiedEntity.TargetPosition = cursorPosition.ToMonetaryPoint3d();
                    ZalroZo.CadApi.GraphicPrimitives.CadGraphicObject cadGraphicObject;
                    cad2EntityConverter.TryConvertEntityToCad(copiedEntity, out cadGraphicObject, false);

                    // Each converted graphic goes into its own new CadBlock in model space; the
                    // block contents are moved into model space after the scope executes.
                    var parentBlock = (CadBlock)_cadDocument.ModelSpace.AddGraphicObject(CadBlock.ClassName);
                    parentBlock.AppendGraphicObject(cadGraphicObject);

                    CopiedHandles.Add(source.Handle, copiedEntity.Handle);
                    targetEntities.Add(copiedEntity);
                }

                // The scope executes before geometry values are updated and child entities are
                // copied through CopiedHandles.
                executionScope.Execute();
                targetEntities.ForEach(entity => modelBuilder.UpdateEntityGeometryPropertyValues(entity));

                zuKopierendeEntities.ForEach(entity => modelBuilder.CopyChildAttachedEntities(entity, targetEntities, CopiedHandles));

                _entityRepository.Settings.IsInCopyMode = false;
                // Collects the contents of every CadBlock that model space returns, not only the
                // parent blocks made in this loop.
                var insertGraphicObjects = _cadDocument.ModelSpace.GetGraphicObjects().OfType<CadBlock>().SelectMany(n => n.GraphicObjects).ToList();
                _cadDocument.ModelSpace.Add(insertGraphicObjects);

                // Closing lines are connected last, after the copied graphics are in model space.
                zuKopierendeEntities.ForEach(entity => modelBuilder.ConnectCopiedClosingLine(entity, CopiedHandles));
            }
        }

        /// <summary>
        /// Erases the preview reference first, then runs the queued erase actions for earlier
        /// placements, then erases the current blocks and the box marker. Fields are nulled and the
        /// queue is cleared, so a repeated call erases nothing twice.
        /// </summary>
        private void CleanUp()
        {
            if (_cursorCadBlockReference != null)
            {
                _cursorCadBlockReference.Erase();
                _cursorCadBlockReference = null;
            }

            _placementCleanUps.ForEach(cleanUp => cleanUp());
            _placementCleanUps.Clear();

            if (_temporaryCadBlock != null)
            {
                _temporaryCadBlock.Erase();
                _temporaryCadBlock = null;
            }

            if (_symbolCadBlock != null)
            {
                _symbolCadBlock.Erase();
                _symbolCadBlock = null;
            }
            
            CleanUpBoxMarker();
        }

        private void CleanUpBoxMarker()
        {
            if (_boundingBoxMarker != null)
            {
                _boundingBoxMarker.Erase();
                _boundingBoxMarker = null;
            }
        }

        /// <summary>
        /// For each line in the preview reference: if trimming to the outside of the reference's
        /// box yields pieces, the pieces go to the temporary block and the line leaves the
        /// reference. Otherwise, a line lying in the user's box is shortened by
        /// TryTrimCadLineToInBox and added.
        /// </summary>
        private void CutElementsUnderTargetBoundingBox(CadBlockReference tempCadBlockReference)
        {
            var lines = tempCadBlockReference.GetGraphicObjects(true).OfType<CadLine>();
            foreach (var line in lines)
            {
                var cadLines = TrimCadLineToOutBox(line, tempCadBlockReference.BoundingBox).ToList();
                if (cadLines.Count >= 1)
                {
                    foreach (var c in cadLines)
                        _temporaryCadBlock.AppendGraphicObject(c);
                    tempCadBlockReference.RemoveGraphicObject(line);
                }
                else
                {
                    var cadLine = TryTrimCadLineToInBox(line, _userSelectedBoundingBox);
                    if (cadLine != null)
                        _temporaryCadBlock.AppendGraphicObject(cadLine);
                }
            }
        }

        /// <summary>
        /// Returns the box intersections ordered by distance from the line's start point.
        /// </summary>
        private Point3d[] GetDistanceSortedPoints(CadLine cadLine, BoundingBox boundingBox)
        {
            var intersectionPoints = boundingBox.IntersectWith(cadLine);

            var distanceSortedPoints = intersectionPoints
                .Select(n => new PointAndDistance(n, n.DistanceTo(cadLine.LineSegment.StartPoint)))
                .OrderBy(n => n.Distance)
                .Select(n => n.Point)
                .ToArray();
            return distanceSortedPoints;
        }

        /// <summary>
        /// With one intersection: if the line is in the box and the part beyond the intersection
        /// meets the box no more, the start part up to the intersection is kept; otherwise the
        /// whole clone is kept. With two intersections, the part between them is kept. Example:
        /// (0,0)-(10,0) crossing a box at x 2 and 6 yields (2,0)-(6,0). Zero or more than two
        /// intersections give an empty list.
        /// </summary>
        private IEnumerable<CadLine> TrimCadLineToOutBox(CadLine cadLine, BoundingBox boundingBox)
        {
            var distanceSortedPoints = GetDistanceSortedPoints(cadLine, boundingBox);

            var cadLines = new List<CadLine>();

            switch (distanceSortedPoints.Length)
            {
                case 1:
                {
                    var line = CloneCadLine(cadLine);
                    var intersectionSegment = new LineSegment3d(distanceSortedPoints[0], cadLine.LineSegment.EndPoint);
                    if (boundingBox.IsInBoundingBox(cadLine) && !boundingBox.HasIntersections(intersectionSegment))
                    {
                        line.LineSegment = new LineSegment3d(line.LineSegment.StartPoint, distanceSortedPoints[0]);
                        cadLines.Add(line);
                    }
                    else
                    {
                        cadLines.Add(line);
                    }

                    break;
                }
                case 2:
                {
                    var line = CloneCadLine(cadLine);
                    line.LineSegment = new LineSegment3d(distanceSortedPoints[0], distanceSortedPoints[1]);

                    cadLines.Add(line);
                    break;
                }
            }

            return cadLines;
        }

        /// <summary>
        /// Moves a probe start forward 10 units at a time along the line's angle until the probe is
        /// no longer in the box. The line is cut at the probe start if that lies within the line's
        /// length; otherwise it keeps its end. Example: a 35-long line whose probe leaves the box
        /// after two steps is cut at 20. Returns null when the line is not in the box.
        /// </summary>
        private CadLine TryTrimCadLineToInBox(CadLine cadLine, BoundingBox boundingBox)
        {
            if (boundingBox.IsInBoundingBox(cadLine))
            {
                var intersectionSegment = (LineSegment3d)cadLine.LineSegment.Clone();
                while (boundingBox.IsInBoundingBox(intersectionSegment))
                {
                    intersectionSegment = new LineSegment3d(intersectionSegment.StartPoint.PolarPoint3d(cadLine.LineSegment.Angle, 10), cadLine.LineSegment.EndPoint);
                }

                var ende = cadLine.LineSegment.StartPoint.DistanceTo(intersectionSegment.StartPoint) < cadLine.LineSegment.LineLength ? intersectionSegment.StartPoint : cadLine.LineSegment.EndPoint;
                var lineSegment = new LineSegment3d(cadLine.LineSegment.StartPoint, ende);

                return new CadLine(cadLine.CadDocument, new[] { lineSegment.StartPoint.ToPoint3d(), lineSegment.EndPoint.ToPoint3d() });
            }

            return null;
        }

        private CadLine CloneCadLine(CadLine orignial)
        {
            return (CadLine)orignial.Clone();
        }

        /// <summary>
        /// Adds a copy of the pipe's segment to the temporary block with the pipe's layer
        /// attributes. A line whose length is within tolerance of zero is added to the
        /// SelectionVisualizer selection.
        /// </summary>
        private CadLine CreateTempCadLineFromRohrsegmentEntity(RohrsegmentEntity rohr, Point3d basePoint)
        {
            var tempCadLine = (CadLine)_temporaryCadBlock.AddGraphicObject(CadLine.ClassName);
            tempCadLine.LineSegment = (LineSegment3d)rohr.LineSegment.Clone();

            var settings = _entityRepository.Settings;
            settings.ApplyCadAttributesToCadGraphicObject(_cadDocument.DocumentId, tempCadLine, 

                settings.GetLogicalLayerFromLogicalLayerId(rohr.LogicalLayerId), null);
            if (tempCadLine.LineSegment.LineLength.IsSmallerThanTolerance())
                SelectionVisualizer.Instance.AddSelectedCadObject(tempCadLine);

            return tempCadLine;
        }

        /// <summary>
        /// The clone keeps the original layer number when one is set.
        /// </summary>
        private CadBlockReference CloneBlockReference(CadBlockReference orignial)
        {
            var originalLayer = orignial.LayerNumber;
            var cadBlockReference = (CadBlockReference)orignial.Clone();

            if (originalLayer != null)
            {
                cadBlockReference.LayerNumber = (int)originalLayer;
            }

            return cadBlockReference;
        }

        /// <summary>
        /// Symbol entities get a library block at basePoint; other entities get a plain reference
        /// there. The entity's XData is stored under RohrnetzConstants.XDataName. For symbol
        /// entities, the linetype's extra objects get layer attributes, ellipses and lines among
        /// them are shifted by basePoint, and all of them are added to the reference.
        /// </summary>
        private CadGraphicObject CreateTempSymbolFromRohrsegmentEntity(RohrnetzEntity symbol, Point3d basePoint)
        {
            var settings = _entityRepository.Settings;

            CadBlockReference blockReference;
            if (symbol is SymbolEntityBase)
            {
                var cadBlock = settings.CreateSymbolFromLibrary((CimMeasurementDefinitionElement)symbol.MeasurementDefinitionElement);
                blockReference = _temporaryCadBlock.AppendBlockReference(basePoint, cadBlock);
                blockReference.SymbolName = cadBlock.Name;
            }
            else
            {
                blockReference = _temporaryCadBlock.AppendBlockReference(basePoint);
            }

            blockReference.ExtensionDictionary.UpdateObject(RohrnetzConstants.XDataName, symbol.GetXDataObject());

            if (symbol is SymbolEntityBase)
            {
                var otherObjects = _cadDocument.Linetype.GetLineObjects((SymbolEntityBase)symbol);
                foreach (var o in otherObjects)
                {
                    settings.ApplyCadAttributesToCadGraphicObject(_cadDocument.DocumentId, o, settings.GetLogicalLayerFromLogicalLayerId(symbol.LogicalLayerId), null);
                    if (o is CadEllipse)
                    {
                        var ellipse = (CadEllipse)o;
                        ellipse.Center = ellipse.Center + basePoint.GetAsVector();
                    }
                    else if (o is CadLine)
                    {
                        var cadLine = (CadLine)o;
                        cadLine.LineSegment = (Teigha.Geometry.LineSegment3d)cadLine.LineSegment.TranslateBy(basePoint.GetAsVector());
                    }

                    blockReference.AddGraphicObject(o);
                }
            }

            return blockReference;
        }

        /// <summary>
        /// Pairs an intersection point with its distance from the line start, for sorting.
        /// </summary>
        private class PointAndDistance
        {
            public PointAndDistance(Point3d point, double distance)
            {
                Point = point;
                Distance = distance;
            }

            public Point3d Point { get; private set; }

            public double Distance { get; private set; }
        }
    }
}
