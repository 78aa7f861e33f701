using System;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Erkennt, welche Objektklasse zu einem Grafikobjekt der Zeichnung gehört.
    /// </summary>
    public abstract class CadEntityFactory
    {
        /// <summary>
        /// Die Objektklasse des Grafikobjekts, <c>null</c>, wenn die Fabrik es nicht kennt.
        /// </summary>
        public abstract Type GetEntityType(CadGraphicObject cadObject);

        /// <summary>
        /// Gibt an, ob aus dem Grafikobjekt ein Objekt der Klasse erzeugt werden kann.
        /// </summary>
        public abstract bool CanCreateEntity(string targetEntityClassId, CadGraphicObject fromCadObject);
    }
}
