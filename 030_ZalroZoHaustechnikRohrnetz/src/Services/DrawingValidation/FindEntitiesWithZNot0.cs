/*
 * Reports an error for every pipe network entity whose geometry has a key point with a Z value
 * other than 0. Key points come from the base methods GetGeometriesOfRohrnetzEntity and
 * GetKeypointsFromGeometry. The comparison is exact, so a Z of 0.0001 is enough to trigger the
 * error. Matches are split by type: components are reported by name at their position, and
 * segments by their start and end points.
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
using ZalroZo.CadApi.GraphicPrimitives;
using Point3d = Teigha.Geometry.Point3d;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    /// <summary>
    /// Korrespondiert mit Opti-Steps 08, 16, 21, 25.
    /// Sucht nach Rohrnetzobjekten mit nicht 0-Z-Koordinate.
    /// Z-Koordiante muss 0 sein.
    /// </summary>
    [Serializable]
    public class FindEntitiesWithZNot0 : DrawingValidationRule
    {
        /// <summary>
        /// Prueft entities und erstellt hierzu gegebenenfalls Fehler.
        /// </summary>
        /// <param name="zuPrüfendeEntities">Zu prüfende entities.</param>
        /// <param name="zuPrüfendesGewerk"></param>
        public override void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk)
        {
            // ToList runs the geometry check once, so the two type splits below do not recompute
            // it. Any() stops at the first key point with a nonzero Z.
            var entitiesNichtAufZ0 = zuPrüfendeEntities.OfType<RohrnetzBaseEntity>()
                .Where(entity => GetGeometriesOfRohrnetzEntity(entity).SelectMany(GetKeypointsFromGeometry).Any(point => point.Z != 0))
                .ToList();
            // Entities that are RohrnetzBaseEntity but neither RohrnetzEntity nor
            // RohrsegmentEntity pass the filter yet get no message from either method.
            GenerateRohrnetzEntitiesError(entitiesNichtAufZ0.OfType<RohrnetzEntity>());
            // Segments are reported after components, so their messages follow in
            // validationMessages.
            GenerateRohrsegmentsErrorMessage(entitiesNichtAufZ0.OfType<RohrsegmentEntity>());
        }

        /// <summary>
        /// Generiert die Fehlermeldung für die Rohrnetzobjekte mit vorhanden Liniengeometrien.
        /// </summary>
        /// <param name="rohrnetzEntities">Zu prüfende Raohrnetzobjekte.</param>
        private void GenerateRohrnetzEntitiesError(IEnumerable<RohrnetzEntity> rohrnetzEntities)
        {
            // Produces one error per component, with the component's name formatted into the
            // "bauteilNichtAufZ0" resource text.
            foreach (RohrnetzEntity rohrnetzEntity in rohrnetzEntities)
            {
                // Adding Position to Point3d.Origin yields a Point3d, which serves as the message
                // location.
                validationMessages.Add(new DrawingValidationErrorMessage(String.Format(ResourceHelper.GetResourceById<string>("bauteilNichtAufZ0"), rohrnetzEntity.Name),
                    MessageTypeEnum.Error, rohrnetzEntity, Point3d.Origin + rohrnetzEntity.Position));
            }
        }

        /// <summary>
        /// Generiert die Fehlermeldung für die Rohrnetzobjekte mit vorhanden Liniengeometrien.
        /// </summary>
        /// <param name="rohrsegmentEntities">Zu prüfende Raohrnetzobjekte.</param>
        private void GenerateRohrsegmentsErrorMessage(IEnumerable<RohrsegmentEntity> rohrsegmentEntities)
        {
            foreach (RohrsegmentEntity rohrsegmentEntity in rohrsegmentEntities)
            {
                // Start and Ende fill the "rohrNichtAufZ0" text and are also passed as the two
                // locations to show.
                validationMessages.Add(new DrawingValidationErrorMessage(String.Format(ResourceHelper.GetResourceById<string>("rohrNichtAufZ0"), rohrsegmentEntity.Start, rohrsegmentEntity.Ende),
                    MessageTypeEnum.Error, rohrsegmentEntity, rohrsegmentEntity.Start, rohrsegmentEntity.Ende));
            }
        }
    }
}
