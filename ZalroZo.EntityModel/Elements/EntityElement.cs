using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.EntityModel.Attributes;

namespace ZalroZo.EntityModel.Elements
{
    /// <summary>
    /// Ein Element im Attributcontainer eines Objekts (z.B. ein Anschluss): seine Position und seine Attribute.
    /// </summary>
    public class EntityElement
    {
        private readonly Func<Point3d> _position;
        private readonly List<EntityAttribute> _attributes = new List<EntityAttribute>();

        public EntityElement(Func<Point3d> position)
        {
            _position = position;
        }

        /// <summary>
        /// Die Position des Elements in der Zeichnung.
        /// </summary>
        public Point3d Position
        {
            get { return _position(); }
        }

        /// <summary>
        /// Die Attribute des Elements.
        /// </summary>
        public List<EntityAttribute> Attributes
        {
            get { return _attributes; }
        }

        /// <summary>
        /// Die Attribute der Art <typeparamref name="T"/>.
        /// </summary>
        public IEnumerable<T> GetAttributesByType<T>() where T : EntityAttribute
        {
            return _attributes.OfType<T>();
        }

        /// <summary>
        /// Der Inhalt des ersten Attributs der Art <typeparamref name="T"/>, <c>null</c>, wenn das Element keines hat.
        /// Der Inhalt hat die Art, die das Attribut hält (Text, Punkt ...).
        /// </summary>
        public dynamic GetAttributeContent<T>() where T : EntityAttribute
        {
            T attribute = GetAttributesByType<T>().FirstOrDefault();
            return attribute == null ? null : attribute.Content;
        }
    }
}
