using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// The toolbar sets of a ToolBarManager, found by id.
    /// </summary>
    public class ToolBarSetCollection : Collection<ToolbarSet>
    {
        internal ToolBarSetCollection(IList<ToolbarSet> toolbarSets)
            : base(toolbarSets)
        {
        }

        public bool Contains(string id)
        {
            return this.Any(toolbarSet => toolbarSet.ID == id);
        }
    }
}
