/*
 * Reuses the connection analysis of FindOpenConnectionsValidationRule but reports pipe segments
 * instead of single connection points. Only the reporting step is overridden. Collecting the
 * connections and marking them as joined run unchanged in the base class. Unjoined connections of
 * components are not reported at all.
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
    /// Korrespondiert mit Opti-Steps 22, 23.
    /// Untersucht alle Rohrnetzobjekte auf nicht verbundene Rohre
    /// </summary>
    [Serializable]
    public class FindOpenPipesValidationRule : FindOpenConnectionsValidationRule
    {
        /// <summary>
        /// Creates a new instance of FindOpenPipesValidationRule
        /// </summary>
        public FindOpenPipesValidationRule()
        {   
        }

        /// <summary>
        /// Erzeugt die Nichtverbunden Connection Fehlermeldungen.
        /// </summary>
        /// <param name="connectionInfos"></param>
        protected override void ErzeugeFehlermeldungenFuerNichtVerbundeneConnections(ConnectionInfo[] connectionInfos)
        {
            // Open connections of components are filtered out. Each open connection is handled on
            // its own, so a segment with both ends open produces two messages.
            var relevanteInfos = connectionInfos.Where(con => !con.Connected && con.Rohr is RohrsegmentEntity).ToArray();

            // The segment's Start and Ende become the locations to show; ToDistinctArray is
            // applied to them first.
            var fehlerStrings = relevanteInfos.Select(con => Tuple.Create(con.Rohr, new[] { con.Rohr.Start, con.Rohr.Ende  }.ToDistinctArray()))
                .Select(pair => new DrawingValidationErrorMessage(
                            String.Format(ResourceHelper.GetResourceById<string>("NormErkenner.Services.DrawingValidation.UnverbundenesRohr_OpenPipes"),
                                pair.Item1.Start, pair.Item1.Ende), MessageTypeEnum.Error, pair.Item1, pair.Item2)
                        {
                            // The tooltip key is used as it stands, since no format arguments are
                            // given.
                            ToolTip =
                                String.Format(
                                    "NormErkenner.Services.DrawingValidation.UnverbundenesRohr_OpenPipes.ToolTip")
                        });

            // Appends to the list inherited from the base rule.
            this.validationMessages.AddRange(fehlerStrings);
        }

        /// <summary>
        /// Lädt die gespeicherten Optionen
        /// </summary>
        public override void LoadOptions()
        {
            // Delegates to the base method. Because that method uses GetType().FullName, options
            // are stored under this subclass's name but read as
            // FindOpenConnectionsValidationRuleOptions.
            base.LoadOptions();
        }

        /// <summary>
        /// Setzt die Optionen auf die voreingestellten Werte
        /// </summary>
        public override void RestoreToDefaultOptions()
        {
            // Same defaults as the base rule: enabled, with nothing else set.
            base.RestoreToDefaultOptions();
        }
    }
}
