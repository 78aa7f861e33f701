/*
 * Warns about graphic objects in the model space of the checked trade's CAD document that sit on
 * one of that trade's layers but have no converted entity behind them. The rule ignores the
 * zuPrüfendeEntities argument and scans the document directly. Each message refers to no entity
 * and is placed at the center of the object's bounding box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Media.Media3D;
using ZalroZo.Engine;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Attributes;
using ZalroZo.EntityModel.Elements;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Resources;
using ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation;
using ZalroZo.Haustechnik.Services;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Unity;
using Microsoft.Win32;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using RohrsegmentEntity = ZalroZo.Haustechnik.Rohrnetz.Entities.RohrsegmentEntity;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    /// <summary>
    /// Korrespondiert mit Opti-Steps 07, 10 - 15, 17, 24
    /// </summary>
    [Serializable]
    public class FindNonEntitiesOnTalrovelLayer : DrawingValidationRule
    {
        /// <summary>
        /// Prüft entities und erstellt hierzu gegebenenfalls Fehler.
        /// </summary>
        /// <param name="zuPrüfendeEntities">Zu prüfende entities.</param>
        /// <param name="zuPrüfendesGewerk">Zu prüfendes Gewerk.</param>
        public override void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk)
        {
            // Both conditions must hold. Objects that have a converted entity, and objects on
            // layers of other trades, are skipped. The query is deferred and runs in the loop
            // below.
            var grafikobjekteOhneObjekt = zuPrüfendesGewerk.CadDocument.ModelSpace.GetGraphicObjects()
                .Where(graphicObject => graphicObject.GetConvertedEntity() == null && LogicalLayers.Instance.IsLayerFromGewerk(graphicObject.LayerID, zuPrüfendesGewerk.GewerkId));
            foreach (CadGraphicObject graphicObject in grafikobjekteOhneObjekt)
            {
                // An empty entity list is passed because there is no entity to point at. The layer
                // ID is formatted into the message text.
                validationMessages.Add(new DrawingValidationErrorMessage(String.Format(ResourceHelper.GetResourceById<string>("grafikobjektOhneObjektAufRohrnetzLayer"), graphicObject.LayerID),
                    MessageTypeEnum.Warning, Enumerable.Empty<CadEntity>(), graphicObject.GetBoundingBox().Center));
            }
        }
    }
}
