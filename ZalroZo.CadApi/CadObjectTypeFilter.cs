using System.Collections.Generic;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Objekttypen, die ein <see cref="CadFilter"/> durchlässt.
    /// </summary>
    public class CadObjectTypeFilter
    {
        public CadObjectTypeFilter(IEnumerable<CadObjectType> objectTypes)
        {
            ObjectTypes = new List<CadObjectType>(objectTypes);
        }

        public IEnumerable<CadObjectType> ObjectTypes { get; private set; }
    }
}
