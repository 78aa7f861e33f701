using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Die Attribute einer Blockreferenz, auch über ihre Bezeichnung (Tag) erreichbar.
    /// </summary>
    public class CadAttributeList : Collection<CadAttribute>
    {
        /// <summary>
        /// Das Attribut mit der Bezeichnung, <c>null</c>, wenn es keines gibt.
        /// </summary>
        public CadAttribute this[string tag]
        {
            get { return this.FirstOrDefault(attribute => string.Equals(attribute.Tag, tag, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}
