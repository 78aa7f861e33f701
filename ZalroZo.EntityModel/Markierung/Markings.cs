using System.Collections.ObjectModel;

namespace ZalroZo.EntityModel.Markierung
{
    /// <summary>
    /// Die Markierungen eines Objekts, auch über ihren Namen erreichbar.
    /// </summary>
    public class Markings : KeyedCollection<string, IMarking>
    {
        protected override string GetKeyForItem(IMarking item)
        {
            return item.Name;
        }
    }
}
