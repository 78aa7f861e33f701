using System;
using System.Collections.Generic;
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

namespace ZalroZo.Haustechnik.Rohrnetz
{
    public class EntityDataToPipeDataConverter
    {
        private readonly IDPNIPipeData _pipeData;
        private readonly CadDocument _cadDocument;
        private readonly DrawingSettings _drawingSettings;
        private readonly Gebaeude _gebaeude;
        private readonly GewerkId _gewerk;
        private IProgressIndicator _progressIndicator;

        #region – variables –

        private static readonly Vector3d _strangSchemaOffsetVector = new Vector3d(0.1, 0.1, 0);        

        #endregion

        #region – initialization –

        public void ConvertDrawingToPipeData(IProgressIndicator progressIndicator)
        {
        }

        public void ConvertPipeDataToDrawing()
        {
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
                position = position.Add(etagenOffsetVector);

                graphicObject = CreateDpniObject(
                    bauteil.BauKomponentenSymbol.ID, DPNIClassificator.Bauteil,
                    bauteil.BauKomponentenSymbol.Symbol, layer.ToString(), position);

                if (graphicObject == null)
                    return null;

                graphicObject.SymbolBounds.Width = PhisicalMeasurementConvert.FromCentimeterToPipeDataDistance(bauteil.WidthCm);
                graphicObject.SymbolBounds.Height = PhisicalMeasurementConvert.FromCentimeterToPipeDataDistance(bauteil.DepthCm);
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
            dpniConnection.Position.Y = -VisioToNormTransformation.V(point.Y);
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

            obj.SymbolGroup = "TGA/" + _gewerk;
            obj.Symbol = symbolId;

            try
            {
                if (symbolId != null)
                {
                    obj.SymbolBounds.OffsetX = 0;
                    obj.SymbolBounds.OffsetY = 0;
                }
                else
                {
                    obj.SymbolBounds.OffsetX = VisioToNormTransformation.U(centerPoint.X);
                    obj.SymbolBounds.OffsetY = -VisioToNormTransformation.V(centerPoint.Y);
                }
            }
            catch (Exception ex)
            {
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

        private void DrawTextEntityFromPipeDataObject(GraphicObject pipeDataObject)
        {
        }

        private void ExportiereBauteileAusZeichnung(BoundingBox searchedBox, Vector3d etagenOffsetVector)
        {
        }

        private void ExportiereRohreAusZeichnung(BoundingBox searchedBox, Vector3d etagenOffsetVector)
        {
        }

        private void ExportiereRohrnetz(EtagenEntity etage)
        {
        }

        private void ExportiereStraenge()
        {
        }

        private static Point3d GetConnectionPoint(ref Connection connection)
        {
            return new Point3d(connection.Position.X, connection.Position.Y, connection.Position.Z);
        }

        private EtagenEntity GetEtage(StrangEntity strangsymbol)
        {
            var etagenSymbole = _cadDocument.Entities.
                   SearchEntities<EtagenEntity>(e => e.GetBoundingBox().Contains(strangsymbol.GetBoundingBox()));

            if (etagenSymbole.Count > 0)
            {
                return etagenSymbole[0];
            }

            return null;
        }

        private Vector3d GetEtagenHoehenVector(EtagenEntity etage)
        {
            var offset = new Vector3d(0, 0, 0);

            if (offset.IsZeroLength())
            {
                offset = new Vector3d(0, 0, 0);
            }

            return offset;
        }

        private static void UebernehemRohnetzDaten2GraphicObject(RohrnetzBaseEntity rohrnetzEntity, ref GraphicObject graphicObject)
        {
        }

        private static void UebernehmeGraphicObject2RohnetzDaten(GraphicObject graphicObject, RohrnetzBaseEntity rohrnetzEntity)
        {
        }
        #endregion
    }
}
