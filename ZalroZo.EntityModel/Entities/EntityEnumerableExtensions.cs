using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalroZo.EntityModel.Entities
{
    /// <summary>
    /// Die Erweiterungen für Listen von Objekten.
    /// </summary>
    public static class EntityEnumerableExtensions
    {
        /// <summary>
        /// Die Objekte, die die Bedingung erfüllen.
        /// </summary>
        public static IEnumerable<T> Filter<T>(this IEnumerable<T> entities, Func<T, bool> predicate)
        {
            return entities.Where(predicate).ToList();
        }
    }
}
