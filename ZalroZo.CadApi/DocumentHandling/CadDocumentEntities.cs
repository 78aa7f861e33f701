using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Die Objekte (Entities), die die Grafikobjekte einer Zeichnung darstellen (über ihre Fachdaten).
    /// </summary>
    public class CadDocumentEntities
    {
        private readonly CadDocument _document;

        public CadDocumentEntities(CadDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Die Objekte der Art <typeparamref name="T"/>, die die Bedingung erfüllen.
        /// </summary>
        public List<T> SearchEntities<T>(Func<T, bool> predicate) where T : class
        {
            return GetEntities().OfType<T>().Where(predicate).ToList();
        }

        /// <summary>
        /// Die Objekte der Art <typeparamref name="T"/>, deren Grafikobjekte die des Objekts berühren (ihre Ausdehnungen
        /// überschneiden sich in der XY-Ebene).
        /// </summary>
        public IEnumerable<T> GetConnectedEntitiesFromCadObject<T>(object entity) where T : class
        {
            List<CadGraphicObject> graphicObjects = _document.ModelSpace.GetGraphicObjects().ToList();
            List<BoundingBox> entityBoxes = graphicObjects
                .Where(graphicObject => graphicObject.EntityMetadataProvider != null && graphicObject.EntityMetadataProvider.Entity == entity)
                .Select(graphicObject => graphicObject.GetBoundingBox())
                .ToList();
            return graphicObjects
                .Where(graphicObject => graphicObject.EntityMetadataProvider != null && graphicObject.EntityMetadataProvider.Entity != entity)
                .Where(graphicObject => entityBoxes.Any(box => Touches(box, graphicObject.GetBoundingBox())))
                .Select(graphicObject => graphicObject.EntityMetadataProvider.Entity)
                .OfType<T>()
                .Distinct()
                .ToList();
        }

        private IEnumerable<object> GetEntities()
        {
            return _document.ModelSpace.GetGraphicObjects()
                .Where(graphicObject => graphicObject.EntityMetadataProvider != null)
                .Select(graphicObject => graphicObject.EntityMetadataProvider.Entity)
                .Distinct();
        }

        private static bool Touches(BoundingBox box, BoundingBox other)
        {
            return box.Left <= other.Right && other.Left <= box.Right && box.Bottom <= other.Top && other.Bottom <= box.Top;
        }

        #region Members the labelling plug-in calls

        /// <summary>
        /// Die Objekte der Art <typeparamref name="T"/>.
        /// </summary>
        public IEnumerable<T> Find<T>() where T : class
        {
            return GetEntities().OfType<T>().ToList();
        }

        #endregion
    }
}
