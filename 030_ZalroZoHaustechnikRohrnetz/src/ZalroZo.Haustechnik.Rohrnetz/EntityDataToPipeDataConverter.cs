/*
 * Copies one trade's piping network from the CAD drawing into DPNI pipe data, and later writes
 * calculated results back into the drawing. ConvertDrawingToPipeData empties the pipe data and
 * goes through the floors. On each floor it takes the trade's components and pipe segments that
 * lie inside that floor's frame and shifts them by the floor's offset. It then joins the riser
 * symbols of each riser id across the floors with pipes. Each exported component and segment
 * stores its CAD handle as EntityId. ConvertPipeDataToDrawing relies on that id to find the
 * drawing object again, so it only has something to write after an export.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Colors;
using Teigha.Geometry;
using ZalroZo.Haustechnik.GewerkModel;
using Talrovel.Interface.DPNI;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.EntityModel;
using Talrovel.Util;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.LayerModel;
using Talrovel.Services.UserInterface;
using ZalroZo.Haustechnik.Beschriftung.Contracts;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Rohrnetz.LayerModel;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    public class EntityDataToPipeDataConverter
    {
        /// <summary>
        /// Pipe data container that both directions read and write; the export clears its objects
        /// and connections before refilling them.
        /// </summary>
        private readonly IDPNIPipeData _pipeData;
        private readonly CadDocument _cadDocument;
        private readonly DrawingSettings _drawingSettings;
        /// <summary>
        /// Built from the same document in the constructor; supplies the floors that are walked and
        /// each floor's floor height.
        /// </summary>
        private readonly Gebaeude _gebaeude;
        /// <summary>
        /// Used to keep only entities on this trade's layers and to form each object's SymbolGroup
        /// as "TGA/" followed by the trade.
        /// </summary>
        private readonly GewerkId _gewerk;
        /// <summary>
        /// Not readonly because each ConvertDrawingToPipeData call supplies its own indicator.
        /// </summary>
        private IProgressIndicator _progressIndicator;

        #region – variables –

        private static readonly Vector3d _strangSchemaOffsetVector = new Vector3d(0.1, 0.1, 0);        

        #endregion

        #region – initialization –

        /// <summary>
        /// Übernimmt das Rohrnetz des Gewerks in die Rohrnetzdaten (an ihrer Stelle): je Etage ihre Bauteile und Rohre, um
        /// die Etage versetzt, dann die Stränge zwischen den Etagen.
        /// </summary>
        public void ConvertDrawingToPipeData(IProgressIndicator progressIndicator)
        {
            _progressIndicator = progressIndicator;
            // Both collections are emptied first, so a repeated export replaces the network
            // instead of adding a second copy.
            _pipeData.GraphicObjects.Clear();
            _pipeData.Connections.Clear();
            // The progress total is the number of floors, with one step per floor; the riser pass
            // afterwards adds no step.
            _progressIndicator.StartWork("Rohrnetz erfassen", _gebaeude.Etagen.Count());
            foreach (EtagenEntity etage in _gebaeude.Etagen)
            {
                ExportiereRohrnetz(etage);
                _progressIndicator.StepNext();
            }
            // Risers come last because they link symbols on different floors and reuse the same
            // per-floor offsets as the floor export.
            ExportiereStraenge();
        }

        /// <summary>
        /// Übernimmt die Werte der Rohrnetzdaten in die Objekte der Zeichnung, zu denen sie gehören, und zeigt sie dort als
        /// Text.
        /// </summary>
        public void ConvertPipeDataToDrawing()
        {
            // Objects whose EntityId matches no object in model space are skipped. Riser pipes,
            // for example, keep the EntityId -1 from CreateDpniObject.
            foreach (GraphicObject graphicObject in _pipeData.GraphicObjects.Where(graphicObject => GetCadObject(graphicObject) != null))
            {
                // The cast requires the entity behind the drawing object to be a
                // RohrnetzBaseEntity.
                UebernehmeGraphicObject2RohnetzDaten(graphicObject, (RohrnetzBaseEntity)GetCadObject(graphicObject).EntityMetadataProvider.Entity);
                DrawTextEntityFromPipeDataObject(graphicObject);
            }
        }

        public EntityDataToPipeDataConverter(CadDocument cadDocument, DrawingSettings drawingSettings, GewerkId gewerk, IDPNIPipeData iDPNIPipeData)
        {
            _cadDocument = cadDocument;
            _pipeData = iDPNIPipeData;
            _drawingSettings = drawingSettings;
            _gebaeude = new Gebaeude(cadDocument);            
            _gewerk = gewerk;
        }
        #endregion

        #region – private methodes –        

        private CadGraphicObject CreateBauteilFromPipeDataObject(GraphicObject graphicObject)
        {
            if (graphicObject == null)
                return null;

            return null;
        }

        /// <summary>
        /// Reads ID, symbol and connections from bauteil.BauKomponentenSymbol, so that object must
        /// already be set, as ExportiereBauteileAusZeichnung does. Returns null for a null
        /// component or when no object could be created; otherwise the new object has already been
        /// inserted into the pipe data.
        /// </summary>
        private GraphicObject CreateDpniBauteil(RohrnetzEntity bauteil, TalrovelLayerId layer, Vector3d etagenOffsetVector)
        {
            if (bauteil == null)
                return null;

            var groupName = bauteil.StrangId;

            GraphicObject graphicObject = null;
            try
            {
                var position = PhisicalMeasurementConvert.VectorToPoint3D(
                    bauteil.Position, "center");
                // The floor offset moves the component into the shared building frame, the same
                // way its connections were moved.
                position = position.Add(etagenOffsetVector);

                graphicObject = CreateDpniObject(
                    bauteil.BauKomponentenSymbol.ID, DPNIClassificator.Bauteil,
                    bauteil.BauKomponentenSymbol.Symbol, layer.ToString(), position);

                if (graphicObject == null)
                    return null;

                // The symbol's width comes from the component's width and its height from the
                // component's depth, both converted from centimetres.
                graphicObject.SymbolBounds.Width = PhisicalMeasurementConvert.FromCentimeterToPipeDataDistance(bauteil.WidthCm);
                graphicObject.SymbolBounds.Height = PhisicalMeasurementConvert.FromCentimeterToPipeDataDistance(bauteil.DepthCm);
                // The drawing angle is in degrees and clockwise; it is converted to radians in
                // that direction.
                graphicObject.SymbolBounds.Rotation = PhisicalMeasurementConvert.FromDegreeToRadianAngle(bauteil.RotationAngle, PhisicalMeasurementConvert.RotationDirection.ClockWise);

                graphicObject.Representations[0].Connections.AddRange(
                     PhisicalMeasurementConvert.ConnectionBauteil2DPNI(bauteil.BauKomponentenSymbol, graphicObject));

                Global.InsertSymbol2PipeData(_pipeData, graphicObject);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return graphicObject;
        }

        /// <summary>
        /// Every connection of one object gets the ID "c_" plus the owner's id, so they are told
        /// apart by position, not by ID.
        /// </summary>
        private Connection CreateDpniConnection(string goid, Point3d point, string layerTypes, double geoHeight = 0.0, string type = "NEUTRAL")
        {
            // Create the connection.
            var dpniConnection = new Connection(_pipeData)
            {
            };

            // Set the symbol values
            dpniConnection.ID = "c_" + goid;

            dpniConnection.Connect = true;

            dpniConnection.Type = type;

            dpniConnection.DesiredDirection = Talrovel.Interface.DPNI.ConnectionDirection.CD_NONE;
            dpniConnection.Direction = Talrovel.Interface.DPNI.ConnectionDirection.CD_NONE;

            dpniConnection.Position.X = VisioToNormTransformation.U(point.X);
            // Y is negated exactly as in CreateDpniObject, so objects and their connections stay
            // in the same frame.
            dpniConnection.Position.Y = -VisioToNormTransformation.V(point.Y);
            // Z is taken unchanged from the caller; callers pass the point's own Z, which already
            // includes the floor height.
            dpniConnection.Position.Z = geoHeight;

            dpniConnection.Layers = layerTypes;

            return dpniConnection;
        }

        private GraphicObject CreateDpniObject(string id, string cls, string symbolId, string layer, Point3d centerPoint)
        {
            // Create the o.
            var obj = new GraphicObject(_pipeData, cls)
            {
                EntityId = -1,
                Parent = 0,
                PipeDataId = _pipeData.ID
            };

            // Set the symbol values
            if (id != null)
                obj.ID = id;
            else
                obj.ID = string.Empty;

            obj.Parent = null;
            obj.Group = string.Empty;
            obj.Layer = layer;

            obj.PipeDataId = _pipeData.ID;

            // For example, a trade that prints as "Heizung" gives "TGA/Heizung".
            obj.SymbolGroup = "TGA/" + _gewerk;
            obj.Symbol = symbolId;

            try
            {
                if (symbolId != null)
                {
                    obj.SymbolBounds.OffsetX = VisioToNormTransformation.U(centerPoint.X);
                    obj.SymbolBounds.OffsetY = -VisioToNormTransformation.V(centerPoint.Y);
                }
                else
                {
                    obj.SymbolBounds.OffsetX = VisioToNormTransformation.U(centerPoint.X);
                    obj.SymbolBounds.OffsetY = -VisioToNormTransformation.V(centerPoint.Y);
                }
            }
            catch (Exception ex)
            {
                // Any failure while converting the position is reported as a new exception that
                // names the object's id.
                throw new Exception("Objekt '" + id + "' hat keine Position und kann nicht übernommen werden.");
            }
            return obj;
        }

        private static CadGraphicObject CreateRohrFromPipeDataObject(GraphicObject dpniObject, Connection connection1, Connection connection2)
        {
            if (dpniObject == null)
                return null;

            if (connection1 == null || connection2 == null)
                return null;

            return null;
        }

        /// <summary>
        /// Ein Rohr der Rohrnetzdaten von Anfang bis Ende (mit einem Anschluss an jedem Ende und seiner Länge).
        /// </summary>
        private GraphicObject CreateDpniRohr(string id, Point3d start, Point3d ende, string layer)
        {
            // The pipe object is placed at the midpoint: start (0,0,0) and end (4,2,0) give
            // (2,1,0).
            GraphicObject rohr = CreateDpniObject(id, DPNIClassificator.Rohr, null, layer, start + (ende - start) * 0.5);
            // One connection per end, each with its own Z as height, so a riser pipe has a
            // different height at each end.
            rohr.Representations[0].Connections.Add(CreateDpniConnection(id, start, layer, start.Z));
            rohr.Representations[0].Connections.Add(CreateDpniConnection(id, ende, layer, ende.Z));
            // Three-dimensional distance written with invariant culture: (0,0,0) to (3,4,0) gives
            // "5". UebernehemRohnetzDaten2GraphicObject can overwrite it with a given section
            // length.
            rohr.Values["Laenge"] = start.DistanceTo(ende).ToString(CultureInfo.InvariantCulture);
            Global.InsertSymbol2PipeData(_pipeData, rohr);
            return rohr;
        }

        private void DrawTextEntityFromPipeDataObject(GraphicObject pipeDataObject)
        {
            // Every key and value is joined with spaces; Laenge 5 and DN 20 give "Laenge 5 DN 20".
            string text = string.Join(" ", pipeDataObject.Values.Select(wert => wert.Key + " " + wert.Value));
            // The label is placed at the centre of the drawing object's bounding box, with height
            // 0.1, on the labelling layer.
            _cadDocument.ModelSpace.AddGraphicObject(new CadText(GetCadObject(pipeDataObject).GetBoundingBox().Center, 0.1, text) { LayerID = RohrnetzLayers.Beschriftung.CadLayerID });
        }

        private void ExportiereBauteileAusZeichnung(BoundingBox searchedBox, Vector3d etagenOffsetVector)
        {
            // A component is taken only when it is flagged ConvertToDpni, lies on a layer of this
            // trade, and has its position inside this floor's frame.
            foreach (RohrnetzEntity bauteil in _cadDocument.Entities.SearchEntities<RohrnetzEntity>(bauteil => bauteil.ConvertToDpni
                && LogicalLayers.Instance.IsLayerFromGewerk(bauteil.LayerID, _gewerk) && searchedBox.IsInBoundingBox(Point3d.Origin + bauteil.Position)))
            {
                TalrovelLayerId layer = LogicalLayers.TryCadIdToTalrovelId(bauteil.LayerID);
                // The symbol data is rebuilt on every export. The connection points are shifted by
                // the floor offset before they become DPNI connections, which take Z as their
                // height.
                bauteil.BauKomponentenSymbol = new BauKomponentenSymbol
                {
                    ID = bauteil.ID,
                    Symbol = bauteil.SymbolId,
                    Anschluesse = bauteil.GetAllConnections().Select(anschluss => anschluss.VerbindungsPunkt + etagenOffsetVector)
                        .Select(punkt => CreateDpniConnection(bauteil.ID, punkt, layer.ToString(), punkt.Z)).ToList()
                };
                GraphicObject graphicObject = CreateDpniBauteil(bauteil, layer, etagenOffsetVector);
                // Afterwards the handle, any given length and the technical data are copied onto
                // the new object.
                UebernehemRohnetzDaten2GraphicObject(bauteil, ref graphicObject);
            }
        }

        private void ExportiereRohreAusZeichnung(BoundingBox searchedBox, Vector3d etagenOffsetVector)
        {
            // A segment belongs to the floor whose frame contains its midpoint, so a segment that
            // crosses a frame border is exported once.
            foreach (RohrsegmentEntity rohr in _cadDocument.Entities.SearchEntities<RohrsegmentEntity>(rohr =>
                LogicalLayers.Instance.IsLayerFromGewerk(rohr.LayerID, _gewerk) && searchedBox.IsInBoundingBox(rohr.RohrsegmentCad.MidPoint)))
            {
                // Ein Rohr, dessen Linie erst nach ihm in die Zeichnung kam, übernimmt ihren Handle.
                rohr.Handle = rohr.RohrsegmentCad.Handle;
                // Both ends get the same floor offset, and the segment's ID becomes the pipe's ID.
                GraphicObject graphicObject = CreateDpniRohr(rohr.ID, rohr.StartPoint + etagenOffsetVector, rohr.EndPoint + etagenOffsetVector,
                    LogicalLayers.TryCadIdToTalrovelId(rohr.LayerID).ToString());
                UebernehemRohnetzDaten2GraphicObject(rohr, ref graphicObject);
            }
        }

        private void ExportiereRohrnetz(EtagenEntity etage)
        {
            // The components and the pipes of one floor use the same frame and the same offset, so
            // their connection points can meet.
            Vector3d etagenOffsetVector = GetEtagenHoehenVector(etage);
            ExportiereBauteileAusZeichnung(etage.GetBoundingBox(), etagenOffsetVector);
            ExportiereRohreAusZeichnung(etage.GetBoundingBox(), etagenOffsetVector);
        }

        /// <summary>
        /// Verbindet die Strangsymbole eines Strangs von Etage zu Etage (nach ihren Nummern) durch ein Rohr.
        /// </summary>
        private void ExportiereStraenge()
        {
            // A riser symbol needs a non-empty riser id, a layer of this trade and an enclosing
            // floor frame; the symbols are then grouped by riser id.
            var straenge = _cadDocument.Entities.SearchEntities<StrangEntity>(strang => !string.IsNullOrEmpty(strang.StrangId)
                && LogicalLayers.Instance.IsLayerFromGewerk(strang.LayerID, _gewerk) && GetEtage(strang) != null).GroupBy(strang => strang.StrangId);
            foreach (var strang in straenge)
            {
                // Points are ordered by floor number, and each one is shifted by its own floor's
                // offset.
                List<Point3d> punkte = strang.Select(symbol => new { Symbol = symbol, Etage = GetEtage(symbol) }).OrderBy(symbol => symbol.Etage.FloorNr)
                    .Select(symbol => Point3d.Origin + symbol.Symbol.Position + GetEtagenHoehenVector(symbol.Etage)).ToList();
                // Symbols on floors 0, 1 and 2 of riser "S1" give the pipes "S1_1" (0 to 1) and
                // "S1_2" (1 to 2); a riser with a single symbol gives no pipe.
                for (int i = 1; i < punkte.Count; i++)
                {
                    // The layer comes from the group's first symbol, and Group is set to the riser
                    // id. These pipes get no handle, so their EntityId stays -1.
                    CreateDpniRohr(strang.Key + "_" + i, punkte[i - 1], punkte[i], LogicalLayers.TryCadIdToTalrovelId(strang.First().LayerID).ToString()).Group = strang.Key;
                }
            }
        }

        /// <summary>
        /// Das Grafikobjekt der Zeichnung, für das das Objekt der Rohrnetzdaten steht (seine <see cref="GraphicObject.EntityId"/>
        /// ist sein Handle), <c>null</c>, wenn es keines (mehr) gibt.
        /// </summary>
        private CadGraphicObject GetCadObject(GraphicObject graphicObject)
        {
            // Turns EntityId back into a hexadecimal handle, the reverse of the parsing in
            // UebernehemRohnetzDaten2GraphicObject: 42 gives "2A".
            return _cadDocument.ModelSpace.GetGraphicObject(new CadHandle(graphicObject.EntityId.ToString("X")));
        }

        private static Point3d GetConnectionPoint(ref Connection connection)
        {
            return new Point3d(connection.Position.X, connection.Position.Y, connection.Position.Z);
        }

        private EtagenEntity GetEtage(StrangEntity strangsymbol)
        {
            // Takes the first floor frame whose box fully contains the symbol's box; a symbol that
            // reaches past every frame gets null.
            var etagenSymbole = _cadDocument.Entities.
                   SearchEntities<EtagenEntity>(e => e.GetBoundingBox().Contains(strangsymbol.GetBoundingBox()));

            if (etagenSymbole.Count > 0)
            {
                return etagenSymbole[0];
            }

            return null;
        }

        /// <summary>
        /// Example: a frame whose lower corner is at (100, 50) on a floor with a floor height of 3
        /// gives the offset (-100, -50, 3).
        /// </summary>
        private Vector3d GetEtagenHoehenVector(EtagenEntity etage)
        {
            // Die Ecke des Etagenrahmens kommt in den Ursprung, der Fußboden auf die Höhe der Etage im Gebäude.
            Point3d ecke = etage.GetBoundingBox().MinPoint;
            var offset = new Vector3d(-ecke.X, -ecke.Y, _gebaeude.GetHoeheFussbodenOberkante(etage.FloorNr));

            if (offset.IsZeroLength())
            {
                offset = new Vector3d(0, 0, 0);
            }

            return offset;
        }

        /// <summary>
        /// Übernimmt die Daten des Objekts in sein Objekt der Rohrnetzdaten: seinen Handle, die Länge seiner Teilstrecke, wenn
        /// sie übernommen wird (sonst gilt die gemessene), und die technischen Daten eines Bauteils. Das Objekt erhält sein
        /// Objekt der Rohrnetzberechnung (DPNI, unter seinem Handle), wenn es noch keines hat.
        /// </summary>
        private static void UebernehemRohnetzDaten2GraphicObject(RohrnetzBaseEntity rohrnetzEntity, ref GraphicObject graphicObject)
        {
            // The handle is read as hexadecimal: "2A" gives 42. More than eight hex digits throw
            // an OverflowException.
            graphicObject.EntityId = Convert.ToInt32(rohrnetzEntity.CadObjectId, 16);
            // A DenDPNI is added only if the entity has no IDenDPNI yet, so repeated exports do
            // not add more.
            if (!rohrnetzEntity.DependentEntities.OfType<IDenDPNI>().Any())
            {
                rohrnetzEntity.DependentEntities.Add(new DenDPNI(rohrnetzEntity.CadObjectId));
            }
            // Replaces the Laenge measured by CreateDpniRohr with the entity's length in metres,
            // using invariant culture.
            if (rohrnetzEntity.Teilstreckendaten.UebernehmeTeilstreckenDaten)
            {
                graphicObject.Values["Laenge"] = rohrnetzEntity.Teilstreckendaten.LaengeInMetern.ToString(CultureInfo.InvariantCulture);
            }
            // Only components carry TechnischeDaten; pipe segments do not.
            if (rohrnetzEntity is RohrnetzEntity)
            {
                graphicObject.Values["TechnischeDaten"] = ((RohrnetzEntity)rohrnetzEntity).GetSerializedTechnicalData();
            }
        }

        /// <summary>
        /// Übernimmt die berechnete Nennweite (DN) eines Objekts der Rohrnetzdaten in sein Objekt: in die Nennweite eines
        /// Rohrs oder die DN eines Bauteils.
        /// </summary>
        private static void UebernehmeGraphicObject2RohnetzDaten(GraphicObject graphicObject, RohrnetzBaseEntity rohrnetzEntity)
        {
            string dn;
            // Objects without a calculated "DN" value leave the entity unchanged.
            if (!graphicObject.Values.TryGetValue("DN", out dn))
            {
                return;
            }
            if (rohrnetzEntity is RohrsegmentEntity)
            {
                ((RohrsegmentEntity)rohrnetzEntity).NennweiteEntity.Size = int.Parse(dn, CultureInfo.InvariantCulture);
            }
            else
            {
                ((RohrnetzEntity)rohrnetzEntity).DN = dn;
            }
        }
        #endregion
    }
}
