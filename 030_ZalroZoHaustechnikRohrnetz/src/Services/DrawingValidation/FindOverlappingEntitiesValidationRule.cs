/*
 * Finds places where pipe-network drawing entities share a keypoint and reports each such point as
 * an error. Pipe segments and pipe-network entities that pass IsOnRightLayer are merged into one
 * sequence, split into their geometries, and reduced to (entity, keypoint) pairs. The pairs are
 * grouped by equal points, and every group with more than one pair becomes a message. The count
 * counts pairs, not entities: if entity A yields point P twice and B once, the count is 3 but only
 * A and B are attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Media.Media3D;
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
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;
using Point3d = Teigha.Geometry.Point3d;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    /// <summary>
    /// Prüft überlappende Rohrsegmente auf dem Layer RHR_Nor
    /// </summary>
    [Serializable]
    public class FindOverlappingEntitiesValidationRule : DrawingValidationRule
    {
        /// <summary>
        /// Prüft entities und erstellt hierzu gegebenenfalls Fehler.
        /// </summary>
        /// <param name="zuPrüfendeEntities">Zu prüfende entities.</param>
        /// <param name="zuPrüfendesGewerk">Zu prüfendes Gewerk.</param>
        public override void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk)
        {
            //Alle Rohrsegmente und Rohrnetze auf den Normen- und Regelschnitt Layer
            var rohrsegmentsOnNorLayer = zuPrüfendeEntities.OfType<RohrsegmentEntity>().Where(IsOnRightLayer);
            // Pipe-network entities use the same layer filter as segments and join the same
            // sequence, so overlaps between the two kinds are found as well.
            var rohrnetzEntitiesOnNorLayer = zuPrüfendeEntities.OfType<RohrnetzEntity>().Where(IsOnRightLayer);

            //Finde Überlappungen.
            var pointsGroupedByString = rohrsegmentsOnNorLayer.Cast<RohrnetzBaseEntity>().Concat(rohrnetzEntitiesOnNorLayer)
                .SelectMany(g => GetGeometriesOfRohrnetzEntity(g).Select(cad => new { g, cad }))
                .Select(gwg => new { gwg.g, points = GetKeypointsFromGeometry(gwg.cad).Select(point => new { point }) })
                .SelectMany(gwg => gwg.points.Select(pgwg => new { gwg.g, pgwg.point }))
                .GroupBy(gp => gp.point).Where(group => group.Count() > 1);

            //Gruppiere nach Punkt
            // Bilde virtuelle Fehlermeldungen
            var rs = pointsGroupedByString.Select(
                pointGroup =>
                    new DrawingValidationErrorMessage(
                        String.Format(
                            ResourceHelper.GetResourceById<string>("NormErkenner.Services.DrawingValidation.OverlappingEntities"),
                            pointGroup.Key, pointGroup.Count()),
                        MessageTypeEnum.Error,
                        pointGroup.Select(i => i.g).Distinct().ToArray())
                    {
                        // Each message is placed at the shared point and tagged with the id of the
                        // Gewerk being checked.
                        ToolTip =
                            String.Format(
                                "NormErkenner.Services.DrawingValidation.OverlappingEntities.ToolTip"),
                        DrawingPosition = pointGroup.Key,
                        GewerkId = zuPrüfendesGewerk.GewerkId
                    });
            // The grouping query is deferred and runs only here. Results are appended to the
            // inherited list, so earlier messages remain. If no point is shared, nothing is added.
            this.validationMessages.AddRange(rs);
        }
    }
}
