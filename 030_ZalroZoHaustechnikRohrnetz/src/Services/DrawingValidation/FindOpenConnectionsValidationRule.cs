/*
 * Reports connection points of pipe network components and pipe segments that are not joined to
 * any other entity. Validation runs three steps in a fixed order. First, one ConnectionInfo is
 * built per connection that belongs to the trade being checked. Second, the shared Connected flag
 * is set on those infos that share a position with a connection of another entity. Third, every
 * info still unmarked is reported. Running the third step before the second would report every
 * connection. The reporting step is virtual, so a subclass can change how open connections are
 * reported while reusing the collection and marking steps.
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
    /// Validiert alle Connections.
    /// </summary>
    [Serializable]
    public class FindOpenConnectionsValidationRule : DrawingValidationRule
    {
        /// <summary>
        /// Lädt die gespeicherten Optionen
        /// </summary>
        public override void LoadOptions()
        {
            // Options are stored per runtime type name, so each subclass reads its own entry.
            Options = UserRepository.GetObject<FindOpenConnectionsValidationRuleOptions>(GetType().FullName, false);
            if (Options == null)
            {
                // Falls back to defaults only when nothing is stored.
                RestoreToDefaultOptions();
            }
        }

        /// <summary>
        /// Setzt die Optionen auf die voreingestellten Werte
        /// </summary>
        public override void RestoreToDefaultOptions()
        {
            // The default is simply an enabled rule.
            Options = new FindOpenConnectionsValidationRuleOptions { IsEnabled = true };
        }

        /// <summary>
        /// Validiert anhand der connectoins die Zeichnung gemäß der Vorgaben und erzeugt Messages um Fehler samt Position darstellen zu können.
        /// </summary>
        /// <param name="zuPrüfendeEntities">Zu prüfende Entities.</param>
        /// <param name="zuPrüfendesGewerk">Zu prüfendes Gewerk.</param>
        public override void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk)
        {
            // The same array is shared by the next two calls, which mutate and then read its
            // Connected flags.
            var connectionInfos = HoleConnetionInfos(zuPrüfendeEntities, zuPrüfendesGewerk);
            // Sets Connected in place; it returns nothing.
            PruefeConnectionsAufVerbindungen(connectionInfos);
            // Reads the flags set by the previous call.
            ErzeugeFehlermeldungenFuerNichtVerbundeneConnections(connectionInfos);
        }

        /// <summary>
        /// Erzeugt die Nichtverbunden Connection Fehlermeldungen.
        /// </summary>
        /// <param name="connectionInfos"></param>
        protected virtual void ErzeugeFehlermeldungenFuerNichtVerbundeneConnections(ConnectionInfo[] connectionInfos)
        {
            // Each unconnected connection yields its own message, even when several belong to the
            // same entity.
            var relevanteInfos = connectionInfos.Where(con => !con.Connected).ToArray();

            // The single connection position is wrapped in an array. pair.Item2[0] is that
            // position, which is formatted into the text.
            var fehlerStrings = relevanteInfos.Select(con => Tuple.Create(con.Rohr, new[] { con.Connection.Element.Position }.ToDistinctArray()))
                .Select(pair => new DrawingValidationErrorMessage(
                            String.Format(ResourceHelper.GetResourceById<string>("NormErkenner.Services.DrawingValidation.UnverbundenerAnschluss_OpenConnections"), pair.Item2[0]),
                            MessageTypeEnum.Error, pair.Item1, pair.Item2)
                        {
                            // The tooltip key is used verbatim, since String.Format receives no
                            // arguments.
                            ToolTip =
                                String.Format("NormErkenner.Services.DrawingValidation.RohrUeberlapptAndereLinie_ToolTip")
                        });

            this.validationMessages.AddRange(fehlerStrings);
        }

        /// <summary>
        /// Baut anhand der ganzen Rohrnetz/Rohrobjekte die ConnectionInfos zusammen.
        /// </summary>
        /// <param name="zuPrüfendeEntities"></param>
        /// <returns></returns>
        private ConnectionInfo[] HoleConnetionInfos(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk)
        {
            // A connection is included only if its element carries a GewerkIdAttribute that
            // matches the trade. Components come first here.
            var rohrnetzConnectionInfos = (from entity in zuPrüfendeEntities.OfType<RohrnetzEntity>()
                                           from con in entity.AttributeContainer.Connections
                                           where IsConnectionUsedByGewerk(con, zuPrüfendesGewerk.GewerkId)
                                           select new ConnectionInfo { Connection = con, Rohr = entity }).ToArray();

            // Segments are collected in the same way and appended after the components.
            var rohrsegmentConnectionInfos = (from entity in zuPrüfendeEntities.OfType<RohrsegmentEntity>()
                                              from con in entity.AttributeContainer.Connections
                                              where IsConnectionUsedByGewerk(con, zuPrüfendesGewerk.GewerkId)
                                              select new ConnectionInfo { Connection = con, Rohr = entity }).ToArray();

            return rohrnetzConnectionInfos.Concat(rohrsegmentConnectionInfos).ToArray();
        }

        /// <summary>
        /// Prüft, ob Connection zum Gewerk gehört.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="gewerkId"></param>
        /// <returns></returns>
        private bool IsConnectionUsedByGewerk(CadEntityConnection connection, GewerkId gewerkId)
        {
            // One matching attribute is enough. The enum is cast to int to compare it with the
            // attribute's Value.
            return connection.Element.GetAttributesByType<GewerkIdAttribute>().Any(a => a.Value == (int)gewerkId);
        }

        /// <summary>
        /// Prüft, ob Punkte gegeninander innerhalb der Toleranz liegen.
        /// </summary>
        /// <param name="verbindungsPunkt1"></param>
        /// <param name="verbindungsPunkt2"></param>
        /// <returns></returns>
        private bool IsEqual(Point3d verbindungsPunkt1, Point3d verbindungsPunkt2)
        {
            // Compares squared length against 0.01, which means the distance must be under 0.1.
            // Points 0.05 apart give 0.0025 and count as equal. Points exactly 0.1 apart give 0.01
            // and do not.
            return verbindungsPunkt1.GetVector().Subtract(verbindungsPunkt2.GetVector()).LengthSqrd < 0.01;
        }

        /// <summary>
        /// Erzeugt Connection Infos über die Verbundenen Rohre anhand der gelesenen ConnectionInfos.
        /// </summary>
        /// <param name="connectionInfos"></param>
        private void PruefeConnectionsAufVerbindungen(ConnectionInfo[] connectionInfos)
        {
            // Keeps only connections whose element has an empty or missing UnikatIdAttribute.
            // Connections with a UnikatId never reach the marking below, so they stay unconnected
            // and are always reported. For each kept connection, the squared distance from its
            // UnikatPosition to the nearest connection position of the same owner is computed.
            // First() always has an element, because the owner's list contains this connection.
            var orderedConnectionsToCheck = connectionInfos.Where(con =>
                    string.IsNullOrEmpty(con.Connection.Element.GetAttributeContent<UnikatIdAttribute>())  ).Select(con => new
                    {
                        con,
                        uniquePoint = (Point3d)con.Connection.Element.GetAttributeContent<UnikatPositionAttribute>(),
                        distanceToPipeStartPoint =
                            ((Point3d)con.Connection.Element.GetAttributeContent<UnikatPositionAttribute>())
                            .GetVector().Subtract(con.Rohr.AttributeContainer.Connections.Select(c => c.Element.Position).OrderBy(pos => (((Point3d)con.Connection.Element.GetAttributeContent<UnikatPositionAttribute>())
                                .GetVector().Subtract(pos.GetVector())).LengthSqrd).First().GetVector()).LengthSqrd
                    }
                ).OrderBy(item => item.distanceToPipeStartPoint).Select(item => item.con).ToArray();

            // Keeps a connection only if every other connection within IsEqual's tolerance either
            // has the same owner or lies less than 1 unit away.
            orderedConnectionsToCheck = orderedConnectionsToCheck.Where(con => orderedConnectionsToCheck.Where(conItem => conItem != con && IsEqual(conItem.Connection.Element.Position, con.Connection.Element.Position))
                .All(conItem => conItem.Rohr==con.Rohr || con.Connection.Element.Position.DistanceTo(
                    conItem.Connection.Element.Position) < 1)).ToArray();

            // Join matches positions by the key type's equality and hash code, not by IsEqual's
            // tolerance. Self-pairs and pairs from the same owner are dropped. Because the join is
            // symmetric, both sides get marked. Example: segment A ending at (5,0,0) and segment B
            // starting at (5,0,0) give the pairs (A,B) and (B,A), so both are marked. A lone
            // connection at (9,0,0) only pairs with itself and stays unconnected.
            orderedConnectionsToCheck.Join(orderedConnectionsToCheck, outerKeySelector => outerKeySelector.Connection.Element.Position,
                innerKeySelector => innerKeySelector.Connection.Element.Position, (item1, item2) => new { item1, item2 }).Where(joinedItem => joinedItem.item1.Rohr != joinedItem.item2.Rohr)
                .ForEach(item => item.item1.Connected = true);

        }

        /// <summary>
        /// Protected class to save the Information
        /// </summary>
        protected class ConnectionInfo
        {
            /// <summary>
            /// Holds one connection, its owner, and the flag that records whether it was found
            /// joined.
            /// </summary>
            public ConnectionInfo()
            {
                // Every info starts as open. Only PruefeConnectionsAufVerbindungen sets the flag
                // to true.
                this.Connected = false;
            }

            public bool Connected { get; set; }

            public CadEntityConnection Connection { get; set; }

            /// <summary>
            /// Holds either a component or a segment, despite the name.
            /// </summary>
            public RohrnetzBaseEntity Rohr { get; set; }

            /// <summary>
            /// Gets the connection to the start or endpoint of the rohrsegment if there is such a connection
            /// </summary>
            /// <param name="con"></param>
            /// <returns>True if the start or endpoint has a connection, else false</returns>
            public bool IsConnected(ConnectionInfo con)
            {
                // Uses the argument, not this instance. Returns true if any entry in the argument
                // owner's Connections lies within 0.1 of the argument's connection position.
                return con.Rohr.Connections.Any(item => item.Element.Position.DistanceTo(con.Connection.Element.Position) < 0.1);
            }
        }
    }
}
