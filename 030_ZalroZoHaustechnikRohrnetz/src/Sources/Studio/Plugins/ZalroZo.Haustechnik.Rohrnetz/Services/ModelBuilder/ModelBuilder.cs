using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    /// <summary>
    /// Der Modellbauer einer Zeichnung: bildet die Objekte des Rohrnetzes aus den Grafikobjekten, verbindet sie,
    /// überträgt ihre Daten auf Kopien und schreibt ihre Werte in ihre Metadaten.
    /// </summary>
    public class ModelBuilder
    {
        private readonly CadDocument _cadDocument;

        public ModelBuilder(CadDocument cadDocument, CadEntitySettings settings)
        {
            _cadDocument = cadDocument;
            Settings = settings;
        }

        public CadEntitySettings Settings { get; private set; }

        public Cad2EntityConverter GetCad2EntityConverter()
        {
            return TalrovelCadProvider.GetCad2EntityConverter();
        }

        /// <summary>
        /// Die logischen Layer (die registrierten, mit denen der Zeichnung).
        /// </summary>
        public LogicalLayers GetAllLayerPlusFromDocument()
        {
            return LogicalLayers.Instance;
        }

        public string GetLayerId(CadGraphicObject graphicObject)
        {
            return graphicObject.LayerID;
        }

        public string GetAttributeName(ConstMetadatum metadatum)
        {
            return metadatum.ToString();
        }

        #region Objekte bilden

        /// <summary>
        /// Das Rohr der Linie mit seinen Anschlüssen (fehlen sie, einer an jedem Ende der Linie), <c>null</c> ohne Linie.
        /// </summary>
        public RohrsegmentEntity AttachChildEntities(CadLine cadLine)
        {
            if (cadLine == null)
            {
                return null;
            }
            var rohr = (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(cadLine);
            if (!rohr.GetAllConnections().Any())
            {
                rohr.Connections = new[]
                {
                    new CadEntityConnection(cadLine, rohr, ConnectionPointEnum.StartPoint),
                    new CadEntityConnection(cadLine, rohr, ConnectionPointEnum.EndPoint)
                };
            }
            return rohr;
        }

        /// <summary>
        /// Gibt einem Rohr seine Anschlüsse (andere Objekte bringen ihre mit).
        /// </summary>
        public void AttachChildEntities(RohrnetzBaseEntity entity)
        {
            var rohr = entity as RohrsegmentEntity;
            if (rohr != null)
            {
                AttachChildEntities(rohr.RohrsegmentCad);
            }
        }

        /// <summary>
        /// Ein Bauteil, das die Blockreferenz darstellt, mit den Anschlüssen des Bauteils, von dem sie kopiert ist.
        /// </summary>
        public RohrnetzEntity CreateSymbolEntity(CadBlockReference blockReference, string name, string layerId, string gebaeudeId)
        {
            var vorlage = blockReference.GetConvertedEntity() as RohrnetzEntity;
            var entity = new RohrnetzEntity { Name = name, LayerID = layerId, CadDocument = blockReference.CadDocument, Handle = blockReference.Handle };
            if (vorlage != null)
            {
                entity.UebernimmTechnischeDaten(vorlage);
                entity.Connections = vorlage.GetAllConnections()
                    .Select(c => new CadEntityConnection { RelativerVerbindungsPunkt = c.RelativerVerbindungsPunkt, VerbindungsPunkt = c.VerbindungsPunkt, Id = c.Id, ParentEntity = entity })
                    .ToArray();
            }
            blockReference.AssignedEntityMetadataProvider = new EntityMetadata(entity);
            return entity;
        }

        public List<CadEntityConnection> GetSymbolConnections(RohrnetzEntity entity)
        {
            return entity.GetAllConnections().ToList();
        }

        public void AddSymbolConnection(RohrnetzEntity entity, CadEntityConnection connection)
        {
            connection.ParentEntity = entity;
            if (!entity.GetAllConnections().Contains(connection))
            {
                entity.Connections = entity.GetAllConnections().Concat(new[] { connection }).ToArray();
            }
        }

        public void AddMeasurement(RohrnetzEntity entity, Point3d von, Point3d bis)
        {
            entity.Measurements.Add(Tuple.Create(von, bis));
        }

        #endregion

        #region Verbinden

        /// <summary>
        /// Die Objekte (außer den ausgeschlossenen), die mit einem Anschluss an einer Leitung hängen.
        /// </summary>
        public List<T> GetAllLineAttachedEntities<T>(IEnumerable<RohrnetzBaseEntity> entities, IEnumerable<Func<RohrnetzBaseEntity, bool>> ausschluesse) where T : RohrnetzBaseEntity
        {
            return entities.OfType<T>()
                .Where(e => e.GetAllConnections().Any(c => c.CadObject != null) && !ausschluesse.Any(ausschluss => ausschluss(e)))
                .ToList();
        }

        /// <summary>
        /// Die Objekte mit einem Anschluss am Anfang des Rohrs.
        /// </summary>
        public List<RohrnetzBaseEntity> GetStartPointEntities<T>(IEnumerable<T> entities, RohrsegmentEntity rohr) where T : RohrnetzBaseEntity
        {
            return GetEntitiesAt(entities, rohr.StartPoint);
        }

        /// <summary>
        /// Die Objekte mit einem Anschluss am Ende des Rohrs.
        /// </summary>
        public List<RohrnetzBaseEntity> GetEndPointEntities<T>(IEnumerable<T> entities, RohrsegmentEntity rohr) where T : RohrnetzBaseEntity
        {
            return GetEntitiesAt(entities, rohr.EndPoint);
        }

        private static List<RohrnetzBaseEntity> GetEntitiesAt<T>(IEnumerable<T> entities, Point3d punkt) where T : RohrnetzBaseEntity
        {
            return entities.Where(e => e.GetAllConnections().Any(c => c.VerbindungsPunkt.IsInRange(punkt, CadLine.IgnoreModifiedLineThicknessInMM / 1000)))
                .Cast<RohrnetzBaseEntity>()
                .ToList();
        }

        /// <summary>
        /// Schließt das Objekt an das nähere Ende des Rohrs an.
        /// </summary>
        /// <param name="entity">Das Objekt.</param>
        /// <param name="rohr">Das Rohr.</param>
        /// <param name="bezugspunkt">Der Punkt, zu dem das Objekt bewegt wird (die Einfügeposition einer Kopie).</param>
        /// <param name="anschlussVerschieben">Ob der Anschluss des Objekts auf das Rohrende gelegt wird.</param>
        public void ConnectEntity(RohrnetzBaseEntity entity, RohrsegmentEntity rohr, Point3d bezugspunkt, bool anschlussVerschieben)
        {
            CadLine linie = rohr.RohrsegmentCad;
            CadEntityConnection anschluss = entity.GetAllConnections().OrderBy(c => rohr.GetClosestPoint(c.VerbindungsPunkt).DistanceTo(c.VerbindungsPunkt)).FirstOrDefault();
            if (linie == null || anschluss == null)
            {
                return;
            }

            bool amAnfang = anschluss.VerbindungsPunkt.DistanceTo(linie.StartPoint) <= anschluss.VerbindungsPunkt.DistanceTo(linie.EndPoint);
            var verbindung = new CadEntityConnection(linie, rohr, amAnfang ? ConnectionPointEnum.StartPoint : ConnectionPointEnum.EndPoint) { TargetSymbolEntity = entity };
            rohr.Connections = rohr.GetAllConnections().Concat(new[] { verbindung }).ToArray();
            if (anschlussVerschieben)
            {
                anschluss.VerbindungsPunkt = verbindung.VerbindungsPunkt;
            }
        }

        /// <summary>
        /// Gibt der Linie der Kopie die schließende Verbindung der Linie des Originals.
        /// </summary>
        public void ConnectCopiedClosingLine(RohrnetzBaseEntity source, Dictionary<string, string> copiedHandles)
        {
            var rohr = source as RohrsegmentEntity;
            string kopieHandle;
            if (rohr == null || rohr.RohrsegmentCad == null || rohr.CadObjectId == null || !copiedHandles.TryGetValue(rohr.CadObjectId, out kopieHandle) || kopieHandle == null)
            {
                return;
            }
            var kopie = _cadDocument.ModelSpace.GetEntity<CadLine>(kopieHandle);
            if (kopie != null)
            {
                kopie.ClosingConnection = rohr.RohrsegmentCad.ClosingConnection;
            }
        }

        #endregion

        #region Daten übertragen

        /// <summary>
        /// Überträgt die technischen Daten (und auf Wunsch die Metadaten) eines Objekts auf ein anderes.
        /// </summary>
        public void CopyPropertyValues(RohrnetzBaseEntity source, RohrnetzBaseEntity target, bool mitMetadaten)
        {
            target.UebernimmTechnischeDaten(source);
            var quellRohr = source as RohrsegmentEntity;
            var zielRohr = target as RohrsegmentEntity;
            if (mitMetadaten && quellRohr != null && zielRohr != null)
            {
                foreach (KeyValuePair<string, string> eintrag in quellRohr.Metadata)
                {
                    zielRohr.Metadata[eintrag.Key] = eintrag.Value;
                }
            }
        }

        /// <summary>
        /// Überträgt die Daten auf ein Objekt im Gebäude mit der Id.
        /// </summary>
        public void CopyPropertyValues(RohrnetzBaseEntity source, RohrnetzBaseEntity target, string gebaeudeId, bool mitMetadaten)
        {
            var zielRohr = target as RohrsegmentEntity;
            if (zielRohr != null)
            {
                zielRohr.GebaeudeId = gebaeudeId;
            }
            CopyPropertyValues(source, target, mitMetadaten);
        }

        /// <summary>
        /// Gibt der Kopie die abhängigen Objekte des Originals.
        /// </summary>
        public void CopyChildAttachedEntities(RohrnetzBaseEntity source, List<RohrnetzBaseEntity> targets, Dictionary<string, string> copiedHandles)
        {
            string kopieHandle;
            if (source.CadObjectId == null || !copiedHandles.TryGetValue(source.CadObjectId, out kopieHandle))
            {
                return;
            }
            RohrnetzBaseEntity kopie = targets.FirstOrDefault(t => t.CadObjectId == kopieHandle);
            if (kopie != null)
            {
                kopie.DependentEntities.AddRange(source.DependentEntities.Except(kopie.DependentEntities).ToList());
            }
        }

        /// <summary>
        /// Legt die Anschlüsse des Objekts auf die Punkte seines Grafikobjekts: bei einem Rohr auf die Enden der Linie,
        /// bei einem Bauteil auf seine Position mit dem relativen Anschlusspunkt.
        /// </summary>
        public void UpdateEntityGeometryPropertyValues(RohrnetzBaseEntity entity)
        {
            var rohr = entity as RohrsegmentEntity;
            if (rohr != null)
            {
                if (rohr.RohrsegmentCad == null)
                {
                    return;
                }
                foreach (CadEntityConnection anschluss in rohr.GetAllConnections())
                {
                    bool amAnfang = anschluss.VerbindungsPunkt.DistanceTo(rohr.StartPoint) <= anschluss.VerbindungsPunkt.DistanceTo(rohr.EndPoint);
                    anschluss.VerbindungsPunkt = amAnfang ? rohr.StartPoint : rohr.EndPoint;
                }
                return;
            }

            var blockReference = entity.UnderlyingCadObject as CadBlockReference;
            if (blockReference == null)
            {
                return;
            }
            foreach (CadEntityConnection anschluss in entity.GetAllConnections())
            {
                anschluss.VerbindungsPunkt = blockReference.Position + anschluss.RelativerVerbindungsPunkt.GetAsVector();
            }
        }

        /// <summary>
        /// Schreibt die technischen Werte des Rohrs in seine Metadaten.
        /// </summary>
        public void UpdateAllPropertyValues(RohrsegmentEntity rohr)
        {
            rohr.Metadata["Laenge"] = rohr.Laenge.ToString(CultureInfo.InvariantCulture);
            rohr.Metadata["Baulaenge"] = rohr.Baulaenge.ToString(CultureInfo.InvariantCulture);
            rohr.Metadata["Menge"] = rohr.Menge.ToString(CultureInfo.InvariantCulture);
            rohr.Metadata["Position"] = rohr.Position.ToString(CultureInfo.InvariantCulture);
            rohr.Metadata["Teilstreckennummer"] = rohr.Teilstreckennummer.ToString(CultureInfo.InvariantCulture);
            rohr.Metadata["Bemessungsstrom"] = rohr.Bemessungsstrom.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Schreibt die Adressen der Anschlüsse des Rohrs (die Objekte, an die sie grenzen) in die Metadaten.
        /// </summary>
        public void UpdateAllMetadataValues(RohrsegmentEntity rohr, IDictionary<string, string> metadata)
        {
            string address = GetAttributeName(ConstMetadatum.Address);
            metadata[address] = rohr.GetAllConnections()
                .SelectMany(c => c.Geometrie.TargetEntityNeighbors)
                .Select(n => n.AsText())
                .Distinct()
                .Join(RohrnetzConstants.EntityIdDelimiter);
        }

        #endregion
    }
}
