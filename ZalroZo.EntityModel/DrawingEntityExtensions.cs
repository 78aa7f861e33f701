using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.CircuitModel;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.DocumentHandling.PickBoxQueries;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Objekte (<see cref="CadEntity"/>) zu den Teilen einer Zeichnung: zu einem Handle, einer Stelle, den Kreisen
    /// und einer Auswahl. Ein Grafikobjekt stellt das Objekt dar, dessen Fachdaten es trägt.
    /// </summary>
    public static class DrawingEntityExtensions
    {
        /// <summary>
        /// Das Objekt, dessen Grafikobjekt den Handle hat, <c>null</c>, wenn es keines gibt.
        /// </summary>
        public static CadEntity Get(this CadDocumentEntities entities, string handle)
        {
            var cadHandle = new CadHandle(handle);
            return entities.Find<CadEntity>().FirstOrDefault(entity => cadHandle.Equals(entity.Handle));
        }

        /// <summary>
        /// Das erste Objekt, dessen Ausdehnung den Punkt (in der XY-Ebene) enthält, <c>null</c>, wenn keines.
        /// </summary>
        public static CadEntity Get(this CadDocumentEntities entities, Point3d point)
        {
            return entities.Find<CadEntity>().FirstOrDefault(entity => entity.BoundingBox.IsInBoundingBox(point));
        }

        /// <summary>
        /// Die Objekte der Kreise der Zeichnung: alle ihre Objekte.
        /// </summary>
        public static IEnumerable<CadEntity> GetEntities(this CadCircuits circuits)
        {
            return circuits.CadDocument.Entities.Find<CadEntity>();
        }

        /// <summary>
        /// Die Objekte der Art <typeparamref name="T"/> in den Kreisen der Zeichnung.
        /// </summary>
        public static IEnumerable<T> GetEntities<T>(this CadCircuits circuits) where T : class
        {
            return circuits.CadDocument.Entities.Find<T>();
        }

        /// <summary>
        /// Die Objekte, die die ausgewählten Grafikobjekte darstellen.
        /// </summary>
        public static IEnumerable<CadEntity> QueryDrawings(this PickBoxSelectionResult selection, params FilterType[] filter)
        {
            return selection.QueryResult
                .Where(graphicObject => graphicObject.EntityMetadataProvider != null)
                .Select(graphicObject => graphicObject.EntityMetadataProvider.Entity)
                .OfType<CadEntity>()
                .Distinct()
                .ToList();
        }
    }
}
