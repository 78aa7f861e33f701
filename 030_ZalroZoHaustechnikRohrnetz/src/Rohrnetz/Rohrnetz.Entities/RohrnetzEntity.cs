/*
 * Represents a placed pipe-network component whose CAD block is linked to pipe lines through
 * connections, each with a connection point and a layer id. When the component is moved, its
 * connections and the line ends on them move with it. Smart erasing can delete coupled connection
 * pipes and then rejoin two pipes left on the same layer. The private helpers work in order: find
 * the pipe a block touches, turn the block to the pipe's angle, move it onto the pipe's midpoint,
 * then split the pipe. Technical data can be written out as text through reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using Talrovel.Util.Commands;
using Talrovel.Util.Patterns.MVVM;
using ZalroZo.Engine;
using System.ComponentModel;
using Talrovel.UniversalPipeWork;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    [CadEntityRegistration("RohrnetzEntity", "Rohrnetz Bauteil")]
    public partial class RohrnetzEntity :RohrnetzBaseEntity
    {
        [Browsable(false)]
        public virtual bool ConvertToDpni => true;

        /// <summary>
        /// Pairs one layer id with the connections on that layer. The getter of LayerID is private,
        /// so only this nested class can read it; callers read the layer from the connections.
        /// </summary>
        private class LayerConnectionsCorrelation
        {
            public string LayerID { private get; set; }

            public IEnumerable<CadEntityConnection> Connection { get; set; }

        }
        /// <summary>
        /// Exposes LayerID under another name and is left out of XML serialization and the property
        /// grid.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public String Layer
        {
            get
            {
                return LayerID;
            }
        }

        [Category("Technische Daten")]
        [Description("Gibt an, ob dieses Bauteil automatisch an mit SmartPipe gezeichnete Rohrleitungen angeschlossen werden kann.")]
        [DisplayName("Automatisch anbinden")]
        public bool AutomatischAnbinden { get; set; }

        [Browsable(false)]
        public bool IstInLeitungEindrehend { get; set; }

        [Browsable(false)]
        public bool IstLeitungsTrennend { get; set; }


        [Category("Technische Daten")]
        [Description("Gibt an, ob die eingegebenen Daten beim komplett erfassen mit in die Berechnung übernommen werden.")]
        [DisplayName("Daten beim Erfassen übernehmen")]
        public bool UseDataForEvaluation { get; set; }

        /// <summary>
        /// Das Kontextmenü eines Bauteils: es an die ausgewählten Rohre anbinden.
        /// </summary>
        public override ObservableCollection<Command> GetContextMenu()
        {
            // Builds a new collection on every call. The delegate ignores its parameter and runs
            // the command registered as "ConnectObject" by name.
            return new ObservableCollection<Command>
            {
                new WpfCommandAdapter("ConnectObject", "Bauteil anbinden", "Bindet die ausgewählten Bauteile an die ausgewählten Rohre an.",
                    new DelegateCommand<object>(parameter => ApplicationCore.Current.CommandManager.ExecuteCommand("ConnectObject")), null, null)
            };
        }

        public override bool Validate()
        {
            return true;
        }
        
        /// <summary>
        /// Verschiebt mit dem Bauteil seine Anschlüsse und die Enden der Leitungen, die an ihnen liegen.
        /// </summary>
        public override void MoveEntity(CadBlockReference originalBlockRef, CadBlockReference movedBlockRef)
        {
            // Offset of the block, e.g. moving from (10,0,0) to (12,1,0) gives (2,1,0).
            Vector3d verschiebung = movedBlockRef.Position - originalBlockRef.Position;
            // Lines are matched by exact end points across the whole model space, not only the
            // lines coupled to this entity.
            List<CadLine> leitungen = CadDocument.ModelSpace.GetGraphicObjects().OfType<CadLine>().ToList();
            foreach (var connection in GetAllConnections())
            {
                // Line ends are matched against the old connection point, so both line loops must
                // run before the point is moved. A line whose both ends lie on connection points
                // has both ends moved.
                foreach (var leitung in leitungen.Where(l => l.StartPoint.IsEqualTo(connection.VerbindungsPunkt)))
                    leitung.StartPoint += verschiebung;
                foreach (var leitung in leitungen.Where(l => l.EndPoint.IsEqualTo(connection.VerbindungsPunkt)))
                    leitung.EndPoint += verschiebung;
                // A connection at (10,0,0) moved by (2,1,0) ends at (12,1,0), together with the
                // line ends that lay on it.
                connection.VerbindungsPunkt += verschiebung;
            }
        }

        public override void EraseSmart(SmartEraseOptions smartEraseOptions)
        {
            // Connection pipes are deleted first, so Connections is read for the gap closing only
            // after that step.
            LöscheAnschlussleitungen(smartEraseOptions);
            if (smartEraseOptions.CloseGaps)
            {
                // Groups the connections by layer id; a layer with more or fewer than two
                // connections is skipped later.
                SchliesseLeitungslücken(Connections.GroupBy(c => c.INeedLayerID).Select(g => new LayerConnectionsCorrelation {Connection = g, LayerID = g.Key }));
            }
        }

        private void LöscheAnschlussleitungen(SmartEraseOptions smartEraseOptions)
        {
            // The query is deferred, so the database lookups run only when the loop below
            // enumerates it. Each connection is turned into its CadLine and the first object
            // coupled to it on the connection's layer.
            var connectors = Connections
                        .Select(c => new { Connection = c, CadObject = ZalroZoPlugin.Instance.Database.CadObjects[c.CadObjectId] as CadLine })
                        .Select(g => new { ConnectionMetaData = g.Connection, CadObject = g.CadObject, CoupledObject = ZalroZoPlugin.Instance.Database.GetCoupledObjects(g.CadObject, g.Connection.INeedLayerID).FirstOrDefault() });

            //enthält rohrsegmente
            var anschlussleitungen = connectors.Where(cnt => cnt.CoupledObject != null &&  cnt.CoupledObject is RohrsegmentEntity && (cnt.CoupledObject as RohrsegmentEntity).IstAnschlussleitung)
                .Select(cnt => cnt.CoupledObject as RohrsegmentEntity).Distinct();

            // Distinct means a pipe coupled through several connections is deleted only once.
            // Nothing is deleted unless EraseDownstreamPipes is set.
            if (smartEraseOptions.EraseDownstreamPipes)
                foreach (var anschlussLeitung in anschlussleitungen)
                    LöscheAnschlussleitung(anschlussLeitung);
        }

        private void SchliesseLeitungslücken(IEnumerable<LayerConnectionsCorrelation> connectionsGroupedByLayer)
        {
            foreach (var group in connectionsGroupedByLayer)
            {
                // Only a layer with exactly two connections, one pipe on each side, can be joined.
                if (group.Connection.Count() != 2) continue;
                
                CadEntityConnection con = group.Connection.First();
                var rohr = con.CadObject;

                CadEntityConnection conect = group.Connection.ElementAt(1);
                var rohr2 = conect.CadObject;

                if (rohr == null || rohr2 == null) continue;
                // Pipes at an angle to each other are left as they are.
                if (!rohr.IsParallel(rohr2) && !rohr.IsCollinear(rohr2)) continue;
                // The first pipe is stretched to the far end of the second, so it spans the gap
                // left by the erased component.
                rohr.EndPoint = rohr2.EndPoint;

                var editor = ZalroZoPlugin.Instance.DrawingEditor;
                // Inserts the stretched pipe on the connection's layer and then links it back to
                // this entity through an undoable command.
                var insertedItemUtset = editor.InsertObject(rohr, con.INeedLayerID);
                var addConnectionCommand = new AddConnectionToEntityCommand(this, insertedItemUtset, con.INeedLayerID);
                editor.CommandManager.Invoke(addConnectionCommand);
            }
        }

        private void LöscheAnschlussleitung(RohrsegmentEntity zuLöschendesObject)
        {
            // The pipe is taken out of the parent group before its CAD object is deleted, so the
            // group holds no deleted member.
            var parentGroup = this.GetParentGroup();
            if (parentGroup != null && parentGroup.HasChildren(zuLöschendesObject))
                parentGroup.Remove(zuLöschendesObject);

            var editor = ZalroZoPlugin.Instance.DrawingEditor;
            editor.CommandManager.Invoke(new DeleteCadObjectCommand(zuLöschendesObject.CadObject, true));

            //zu löschende Verbindungslinien
            List<CadLine> zuLoeschendeCadLines = GetZuLöschendeVerbindungsLinien().ToList();
            
            // Collects the start and end point of every sub-segment into one list, e.g. two
            // sub-segments give four points.
            FindeLinienInnerhalbBoundingBox(zuLoeschendeCadLines, zuLöschendesObject, zuLöschendesObject.SubSegmentes.SelectMany(seg => new[] { seg.StartPoint, seg.EndPoint }).ToList());
        }

        private IEnumerable<CadLine> GetZuLöschendeVerbindungsLinien()
        {
            // For each connected line, reads its layer from its RohrsegmentEntity and takes that
            // line's first connection on the same layer. First throws if the line has no
            // connection on its own layer, and the cast throws if the provider is not a
            // RohrsegmentEntity.
            return GetConnectedObjects<CadLine>()
                .Select(cadLine => new {CadLine = cadLine, Layer = ((RohrsegmentEntity) cadLine.EntityMetadataProvider).INeedLayerID})
                .Select(b => new { b.CadLine, b.Layer, Connection = b.CadLine.EntityMetadataProvider.Connections.First(cnt => b.Layer == cnt.INeedLayerID) })
                .Where(b => CadLineHitsConnection(b.CadLine, new[] { b.Connection }))
                .Select(b => b.CadLine);
        }

        private void FindeDurchgehendeLinien(List<CadLine> zuLoeschendeCadLines, RohrsegmentEntity rohr, List<Point3d> verbindungspunkte)
        {
        }

        private void FindeLinienInnerhalbBoundingBox(List<CadLine> zuLoeschendeCadLines, RohrsegmentEntity rohr, List<Point3d> verbindungspunkte)
        {
        }

        private double GetRotation(CadLine verbindungsLeitung)
        {
            var referencedBlock = verbindungsLeitung.GetAttachedBlock();
            // Without a block attached to a document the angle counts as 0.
            if (referencedBlock == null || referencedBlock.Document == null) return 0;
            var polyCurve = referencedBlock.ExplodeToOwnerSpace().OfType<CadPolyLine>().FirstOrDefault();

            if (polyCurve == null) return 0;

            // Angle from the X axis to a vector perpendicular to the first polyline in the
            // exploded block.
            var pipeAngle = Teigha.Geometry.Vector3d.XAxis.GetAngleTo((polyCurve.Polyline.EndPoint - polyCurve.Polyline.StartPoint).GetPerpendicularVector());

            var angle90Degrees = Math.PI/2;

            // Folds the angle into [0, π/2), e.g. 2.0 rad becomes about 0.4292. Rounding to ten
            // decimals makes angles that differ only beyond that digit equal.
            return Math.Round(pipeAngle%angle90Degrees, 10);
        }

        /// <summary>
        /// Selects the new entity together with its connected objects right after it is added.
        /// </summary>
        public override bool OnEntityAdded()
        {
            var selectionArgs = new EntitySelectionArgs
            {
                Handle = this.Handle,
                SelectConnected = true
            };
            ZalroZoPlugin.Instance.SelectionManager.ChangeSelection(selectionArgs);
            
            return true;
        }

        private void DreheEntityInLeitung(CadBlockReference entityBlockRef, RohrsegmentEntity nearestPipe)
        {
            // The block is turned by the difference between the pipe's folded angle and its own.
            double value = GetRotation(nearestPipe.CadObject) - GetRotation(entityBlockRef);
            // The pivot is the block origin in model coordinates.
            var pbrAuf = entityBlockRef.CoordTransformX.PointToModel(Point3d.Origin);
            entityBlockRef.DrehePlatzierungUm(entityBlockRef.DrawingDatabase, pbrAuf, value);
        }

        private void VerschiebeEntityAufLeitung(CadBlockReference entityBlockRef, RohrsegmentEntity nearestPipe)
        {
            CadBlockReference blk = nearestPipe.CadObject.GetAttachedBlock();
            if (blk == null || blk.Document == null) return;
            var polyLine = blk.ExplodeToOwnerSpace().OfType<CadPolyLine>().FirstOrDefault(pl => pl.IsConvertable);
            var polylineTM = polyLine.Parent.CoordTransformX;

            // Polyline end points go from the polyline's owner space to world coordinates and then
            // into the pipe's own coordinate system.
            var pbrStart = polyLine.StartPoint.TransformBy(polylineTM.PCS2WCS);
            var pbrStartPunkt = pbrStart.TransformBy(nearestPipe.CadObject.CoordTransformX.WCS2PCS);

            var pbrEnd = polyLine.EndPoint.TransformBy(polylineTM.PCS2WCS);
            var pbrEndPunkt = pbrEnd.TransformBy(nearestPipe.CadObject.CoordTransformX.WCS2PCS);

            var blkRef = entityBlockRef.CoordTransformWithAttributes.PointToModel(Point3d.Origin);
            
            var mpoint = pbrStartPunkt.GetMidPoint(pbrEndPunkt);
            var dif = mpoint - blkRef;
            var newPoint = entityBlockRef.CoordTransformWithAttributes.PointToModel(Point3d.Origin) + dif;
            // Since newPoint is the block origin plus (mpoint minus that origin), the block is
            // placed on the midpoint of the pipe's polyline.
            entityBlockRef.Position = newPoint;
        }

        private void TrenneAnschlussleitung(CadBlockReference entityBlockRef, IEnumerable<CadEntityConnection> connections)
        {
            var nearestPipe = GetNearestPipe(entityBlockRef, 0.2, connections);
            if (nearestPipe == null) return;

            // Turning comes before moving: the turn uses the block origin as pivot, then the move
            // places that origin on the pipe.
            DreheEntityInLeitung(entityBlockRef, nearestPipe);
            VerschiebeEntityAufLeitung(entityBlockRef, nearestPipe);

            // The pipe is split only after the block sits on it.
            UiCommand.TrennenLeitung(nearestPipe.CadObject);
        }

        private RohrsegmentEntity GetNearestPipe(CadBlockReference entityBlockRef, double maxDistance, IEnumerable<CadEntityConnection> connections)
        {
            var connectedPipes = GetConnectedPipes(entityBlockRef, connections);
            if (connectedPipes == null) return null;

            // Connected lines are sorted by distance to the block, and the first whose converted
            // entity is a convertible RohrsegmentEntity is chosen.
            var nearestPipe = connectedPipes
                .Select(p => new { Leitung = p.GetConvertedEntity(), Abstand = entityBlockRef.DistanceTo(p) })
                .OrderBy(p => p.Abstand)
                .Select(p => p.Leitung as RohrsegmentEntity)
                .FirstOrDefault(p => p != null && p.IsConvertable);

            if (nearestPipe == null) return null;

            // The pipe's block, its document and a convertible polyline must all exist, otherwise
            // no pipe is returned.
            CadBlockReference blk = nearestPipe.CadObject.GetAttachedBlock();
            if (blk == null || blk.Document == null) return null;

            var polyLine = blk.ExplodeToOwnerSpace().OfType<CadPolyLine>().FirstOrDefault(pl => pl.IsConvertable);
            if (polyLine == null) return null;

            var refBlkPoint = entityBlockRef.CoordTransformWithAttributes.PointToModel(Point3d.Origin);

            var polylineTM = polyLine.Parent.CoordTransformX;

            var pbrStart = polyLine.StartPoint.TransformBy(polylineTM.PCS2WCS);
            var pbrStartPunkt = pbrStart.TransformBy(nearestPipe.CadObject.CoordTransformX.WCS2PCS);

            // The block origin must lie within 1 unit of a polyline end, e.g. an origin at (0,0)
            // and a start at (0.5,0.5) gives about 0.707 and passes.
            if (refBlkPoint.DistanceTo(pbrStartPunkt) <= 1) return nearestPipe;

            var pbrEnd = polyLine.EndPoint.TransformBy(polylineTM.PCS2WCS);
            var pbrEndPunkt = pbrEnd.TransformBy(nearestPipe.CadObject.CoordTransformX.WCS2PCS);

            return refBlkPoint.DistanceTo(pbrEndPunkt) <= 1 ? nearestPipe : null;
        }

        private IEnumerable<CadLine> GetConnectedPipes(CadBlockReference entityBlockRef, IEnumerable<CadEntityConnection> connections)
        {
            var blk = entityBlockRef.GetAttachedBlock();
            if (blk == null || blk.Document == null) return null;

            // Matrix of the component block's own coordinate system, used below to bring lines
            // into it.
            var borginalCS = entityBlockRef.LocalCS.Copy();
            var coordTransf = new CoordTransformationMatrix(borginalCS.X, borginalCS.Y, borginalCS.Z, borginalCS.Origin);

            var explodedObjects = blk.ExplodeToOwnerSpace().Cast<CadGraphicObject>().ToList();

            var cadLines = explodedObjects
                .OfType<CadLine>()
                .Where(cadLine => CadLineHitsConnection(cadLine, connections));

            // Each exploded arc is centred on the block position and set to run from π/2 to π.
            foreach (var kreisBogen in explodedObjects.OfType<CadArc>())
            {
                var circleCenter = entityBlockRef.Position;
                kreisBogen.Center = circleCenter;
                kreisBogen.StartAngle = Math.PI/2;
                kreisBogen.EndAngle = Math.PI;
            }

            // The filter is materialised here because the loop below moves the lines; enumerating
            // the deferred Where again afterwards would test the moved lines a second time.
            var lines = cadLines as IList<CadLine> ?? cadLines.ToList();

            // Each line goes from the coordinate system of its own attached block to world
            // coordinates and then into this block's system.
            foreach (var line in lines)
            {
                var borginalNewCS = line.GetAttachedBlock().LocalCS.Copy();
                var coordTransf2 = new CoordTransformationMatrix(borginalNewCS.X, borginalNewCS.Y, borginalNewCS.Z, borginalNewCS.Origin);

                line.TransformBy(coordTransf2.PCS2WCS);
                line.TransformBy(coordTransf.WCS2PCS);
            }

            return lines;
        }

        /// <summary>
        /// Returns true when a line end lies within 1 unit of a connection point and the line runs
        /// away from that point at more than 60 degrees, i.e. π/2 minus 30 degrees.
        /// </summary>
        private bool CadLineHitsConnection(CadLine cadLine, IEnumerable<CadEntityConnection> connections)
        {
            if (cadLine.EntityMetadataProvider == null) return false;

            // Threshold in degrees, 30 becomes about 0.5236 rad.
            var minWinkel = 30;
            double minWinkelRad = Math.PI * minWinkel / 180;

            foreach (var con in connections)
            {
                // The first connection that either line end is close to decides the result; later
                // connections are not checked.
                if (cadLine.StartPoint.IsInRange(con.VerbindungsPunkt, 1))
                {
                    // A connection point straight ahead along the line (angle 0) gives π/2 ≥
                    // 0.5236, so the result is false; at 90 degrees the difference is 0 and the
                    // result is true.
                    bool intersects = Math.PI / 2 - cadLine.StartPoint.Vector3dTo(cadLine.EndPoint).GetAngleTo(cadLine.StartPoint.Vector3dTo(con.VerbindungsPunkt)) >= minWinkelRad;
                    return !intersects;
                }

                // The end point is tested the same way, measured from the end back towards the
                // start.
                if (!cadLine.EndPoint.IsInRange(con.VerbindungsPunkt, 1)) continue;
                bool intersectsEnd = Math.PI / 2 - cadLine.EndPoint.Vector3dTo(cadLine.StartPoint).GetAngleTo(cadLine.EndPoint.Vector3dTo(con.VerbindungsPunkt)) >= minWinkelRad;
                return !intersectsEnd;
            }

            return false;
        }

        /// <summary>
        /// Die technischen Daten des Bauteils (seine Eigenschaften mit <see cref="TechnicalDataSerializationAttribute"/>) als
        /// Text: "Id=Wert" je Eigenschaft, getrennt durch ";".
        /// </summary>
        public string GetSerializedTechnicalData()
        {
            // Reads the public properties through reflection; their order is not guaranteed by
            // GetProperties. Values use invariant culture, e.g. ID "DN", format "{0:0.00}" and
            // value 25 give "DN=25.00".
            return string.Join(";", GetType().GetProperties()
                .Select(property => new { Property = property, Serialization = property.GetCustomAttribute<TechnicalDataSerializationAttribute>() })
                .Where(daten => daten.Serialization != null)
                .Select(daten => daten.Serialization.ID + "=" + string.Format(CultureInfo.InvariantCulture, daten.Serialization.FormatString, daten.Property.GetValue(this, null))));
        }

        public override void LoadPropertiesFromSymbolLibrary(List<string> symbolFlags)
        {
            base.LoadPropertiesFromSymbolLibrary(symbolFlags);
        }
    }
}
