using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    /// <summary>
    /// Setzt Grafikobjekte in die Objekte des Rohrnetzes um und Objekte zurück in Grafikobjekte.
    /// </summary>
    public class Cad2EntityConverter
    {
        /// <summary>
        /// Die Objekte des Rohrnetzes, die die Grafikobjekte darstellen (auf den Layern, wenn welche registriert sind).
        /// </summary>
        /// <param name="logicalLayers">Die logischen Layer, deren Objekte gesucht werden.</param>
        /// <param name="cadGraphicObjects">Die Grafikobjekte.</param>
        /// <param name="neueRohreAnlegen">Ob Linien ohne Rohr ein neues Rohr erhalten.</param>
        public List<RohrnetzBaseEntity> CreateEntitiesFromCadGraphicObjects(LogicalLayers logicalLayers, IEnumerable<CadGraphicObject> cadGraphicObjects, bool neueRohreAnlegen = true)
        {
            IEnumerable<LogicalLayer> layers = logicalLayers == null ? null : logicalLayers.RegisteredLayers;
            HashSet<string> layerIds = layers == null ? null : new HashSet<string>(layers.Select(l => l.CadLayerID));

            var entities = new List<RohrnetzBaseEntity>();
            foreach (CadGraphicObject graphicObject in cadGraphicObjects.Where(o => layerIds == null || layerIds.Contains(o.LayerID)).ToList())
            {
                var entity = graphicObject.GetConvertedEntity() as RohrnetzBaseEntity;
                if (entity == null && neueRohreAnlegen && graphicObject is CadLine)
                {
                    entity = (RohrnetzBaseEntity)StudioCadUtilities.CreateEntityFromCad((CadLine)graphicObject);
                }
                if (entity != null && !entities.Contains(entity))
                {
                    entities.Add(entity);
                }
            }
            return entities;
        }

        /// <summary>
        /// Das Grafikobjekt des Objekts: bei einem Rohr seine Linie, bei einem Bauteil seine Blockreferenz.
        /// </summary>
        /// <param name="entity">Das Objekt.</param>
        /// <param name="cadGraphicObject">Das Grafikobjekt, <c>null</c>, wenn das Objekt keines hat.</param>
        /// <param name="inZeichnungEinfuegen">Ob ein Grafikobjekt, das noch in keiner Zeichnung liegt, in die Zeichnung des Objekts eingefügt wird.</param>
        public bool TryConvertEntityToCad(RohrnetzBaseEntity entity, out CadGraphicObject cadGraphicObject, bool inZeichnungEinfuegen)
        {
            var rohr = entity as RohrsegmentEntity;
            cadGraphicObject = rohr != null ? rohr.RohrsegmentCad : entity.UnderlyingCadObject;
            if (cadGraphicObject == null)
            {
                return false;
            }
            if (inZeichnungEinfuegen && cadGraphicObject.Handle == null && entity.CadDocument != null)
            {
                entity.CadDocument.ModelSpace.AddGraphicObject(cadGraphicObject);
            }
            return true;
        }
    }
}
