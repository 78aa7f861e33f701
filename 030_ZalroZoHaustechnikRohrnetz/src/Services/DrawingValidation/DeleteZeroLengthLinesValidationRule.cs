/*
 * Warns about every pipe segment whose drawn geometry contains a line that starts and ends at the
 * same point. The base method GetGeometriesOfRohrsegment supplies each segment's geometries, which
 * are then narrowed by QueranschlagUndDnLayerFilter. Only CadLine objects are checked. Each
 * affected segment gets one warning that carries all of its zero-length lines. Nothing is removed
 * from the drawing; the warnings are added to the base class's validationMessages list.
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

namespace ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation
{
    /// <summary>
    /// Sucht im Rohrnetz nach Linien mit der Länge 0
    /// Korrespondiert mit Opti-Steps 02, 04
    /// </summary>
    [Serializable]
    public class DeleteZeroLengthLinesValidationRule : DrawingValidationRule
    {
        /// <summary>
        /// Validiert die Zeichnung gemäß der Vorgaben und erzeugt Messages um Fehler samt Position darstellen zu können.
        /// </summary>
        /// <param name="zuPrüfendeEntities">Zu prüfende Entities.</param>
        /// <param name="zuPrüfendesGewerk">Zu prüfendes Gewerk.</param>
        public override void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities,
            GewerkViewModel zuPrüfendesGewerk)
        {
            // Keyed by the segment entity. ToDictionary throws if the same segment instance
            // appears twice in the input.
            var origGeometries =
                zuPrüfendeEntities.OfType<RohrsegmentEntity>()
                    .ToDictionary(r => r, this.GetGeometriesOfRohrsegment);
            // The layer filter is applied through a deferred Where, so it runs again each time a
            // segment's geometry sequence is enumerated.
            origGeometries = origGeometries.ToDictionary(k => k.Key, v => v.Value.Where(QueranschlagUndDnLayerFilter));
            // A line counts as zero-length when its StartPoint and EndPoint compare equal with ==.
            // The final Any drops segments with no such line, so every remaining entry has at
            // least one problem line.
            var zeroLenghtLines =
                origGeometries.Select(kvPair => new {Rohr = kvPair.Key, Lines = kvPair.Value.OfType<CadLine>()})
                    .Select(a => new
                    {
                        a.Rohr,
                        ProblematischeLinien = a.Lines.Where(l => l.StartPoint == l.EndPoint)
                    }).Where(a => a.ProblematischeLinien.Any()).ToArray();
            foreach (var zeroLengthLine in zeroLenghtLines)
            {
                // Warning severity, not error. The segment is the target of the message, and its
                // zero-length lines are passed along with it.
                var msg =
                    new DrawingValidationErrorMessage(
                        string.Format("NormErkenerUninioReports.Services.DrawingValidation.RohrAusLinienMitLaenge0Bestehnd"),
                        MessageTypeEnum.Warning, zeroLengthLine.Rohr, zeroLengthLine.ProblematischeLinien.ToArray())
                {
                    ToolTip =
                        string.Format(
                            "NormErkenerUninioReports.Services.DrawingValidation.RohrAusLinienMitLaenge0Bestehnd.ToolTip")
                };
                // One message per segment, however many zero-length lines that segment has.
                base.validationMessages.Add(msg);
            }
        }
    }
}
