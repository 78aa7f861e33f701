/*
 * Reports pipe segments whose lines cross other lines, with one error per segment that lists the
 * crossing points. Options are read from UserRepository under the rule's full type name; if none
 * are stored, enabled defaults are used. Validation gathers each segment's geometries and flattens
 * them into one pool of lines. Every line is tested against that pool with FindIntersections, and
 * each hit is mapped back to the segment that owns the line. The points are grouped per segment
 * and passed to GetIntesectionPointsWithoutOverlappingLines. Only segments for which that call
 * returns points produce a message.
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
using RohrsegmentEntity = ZalroZo.Haustechnik.Rohrnetz.Entities.RohrsegmentEntity;
using ZalroZo.CadApi.GraphicPrimitives;
using Point3d = Teigha.Geometry.Point3d;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    /// <summary>
    /// Korrespondiert mit Opti-Steps 06
    /// </summary>
    [Serializable]
    public class FindCrossingPipesValidationRule : DrawingValidationRule
    {
        /// <summary>
        /// Loads the saved options.
        /// </summary>
        public override void LoadOptions()
        {
            // The second argument is false. The stored object is looked up by the runtime type's
            // full name.
            Options = UserRepository.GetObject<FindCrossingPipesValidationRuleOptions>(GetType().FullName, false);
            if (Options == null)
            {
                // A missing stored object is the only case in which defaults replace the loaded
                // options.
                RestoreToDefaultOptions();
            }
        }

        /// <summary>
        /// Restores the default options.
        /// </summary>
        public override void RestoreToDefaultOptions()
        {
            // Defaults are just an enabled rule; no other option values are set here.
            Options = new FindCrossingPipesValidationRuleOptions { IsEnabled = true };
        }

        /// <summary>
        /// Erzeugt Fehlermeldungen beim Finden von Rohren die sich kreuzen
        /// Rohre, die sich nur überschneiden werden dabei ignoriert.
        /// Piping Validierung
        /// </summary>
        /// <param name="zuPrüfendeEntities"></param>
        /// <param name="zuPrüfendesGewerk"></param>
        public override void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk)
        {
            // One entry per segment, keyed by the entity. A segment that appears twice in the
            // input makes ToDictionary throw.
            var geometries = zuPrüfendeEntities.OfType<RohrsegmentEntity>()
                .ToDictionary(rohrsegment => rohrsegment, GetGeometriesOfRohrsegment);

            // Deferred: this sequence is re-enumerated for every line in FindIntersections and
            // again in each later query that uses it.
            IEnumerable<CadLine> allLines = geometries.SelectMany(r => r.Value).OfType<CadLine>();

            // Each line is tested against the whole pool, including itself.
            var linesWithIntersectionPoints = allLines
                .Select(line => new { line, intersectionPoints = FindIntersections(line, allLines) });

            // Single finds the segment whose geometry list holds this exact line instance. It
            // throws if no segment holds the line, or if more than one does.
            var tuplesOfPipesToIntersectionPoints = linesWithIntersectionPoints
                .SelectMany(linesWithIspoints =>
                    linesWithIspoints.intersectionPoints.Select(
                        isPoint => Tuple.Create(geometries.Single(gp => gp.Value.Contains(linesWithIspoints.line)).Key, isPoint)));

            // Crossing points are grouped by owning segment, so one segment that crosses several
            // lines still yields a single group.
            var pipesCoupledWithIntersectionpointsToCrossing = tuplesOfPipesToIntersectionPoints.GroupBy(item => item.Item1, item => item.Item2)
                .Where(group => group.Key != null)
                .Select(group => new
                {
                    pipe = group.Key,
                    isPointsCrossing = GetIntesectionPointsWithoutOverlappingLines(group, allLines)
                }).Where(p => p.isPointsCrossing.Any());

            // The message text is formatted with the segment's Start and Ende. The crossing points
            // are handed over as the locations to show.
            var errorMessages = pipesCoupledWithIntersectionpointsToCrossing.Select(cross => new DrawingValidationErrorMessage(
                String.Format(ResourceHelper.GetResourceById<string>("NormErkenner.Services.DrawingValidation.RohrUeberlapptAndereLinie_Crossing"), cross.pipe.Start, cross.pipe.Ende),
                MessageTypeEnum.Error, cross.pipe, cross.isPointsCrossing.ToArray())
            {
                // The tooltip is passed through String.Format with no arguments, so the key text
                // is used as it stands.
                ToolTip = String.Format("NormErkenner.Services.DrawingValidation.RohrUeberlapptAndereLinie_ToolTip")
            });

            // All the deferred queries above run only here, when AddRange enumerates the messages.
            base.validationMessages.AddRange(errorMessages);
        }
    }
}
