using System.Collections.Generic;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Detailattribute eines Objekts: Werte unter ihrem Namen (<see cref="AttributNames"/>).
    /// </summary>
    public class DetailAttributes : Dictionary<string, object>
    {
        /// <summary>
        /// Der Wert des Attributs, <c>null</c>, wenn das Objekt es nicht hat.
        /// </summary>
        public object Get(string name)
        {
            object value;
            return TryGetValue(name, out value) ? value : null;
        }
    }
}
